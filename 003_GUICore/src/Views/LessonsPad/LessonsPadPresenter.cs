/*
 * Grid of the subjects in which lessons are held, with its toolbar hidden. Both loading and
 * double-click require LessonsPadLessonSubjectLessonsEdit. A double-click opens a lessons grid
 * driven by LessonBySubjectPresenter, with the subject's Id as its argument.
 */
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.LessonsPad;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.LessonsPad
{
    public class LessonsPadPresenter : BaseGridViewPresenter<DtoSubject>
    {
        public IOuService OuService { private get; set; }

        public LessonsPadPresenter()
        {
            // One column, the subject's name.
            Style = new ClassDisplayStyle(new FieldDefinition("Subject", "Предмет", true));
        }

        public override string Title
        {
            get { return "Предметы, по которым ведутся занятия"; }
        }

        public override IBaseGridView<DtoSubject> View
        {
            set
            {
                base.View = value;
                value.ToolbarVisible = false;
                value.DoubleClickReactionNeeded += DoubleClickReaction;
            }
        }

        private void DoubleClickReaction(object sender, EventArgs<DtoSubject> e)
        {
            // Without the privilege a double-click does nothing.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.LessonsPadLessonSubjectLessonsEdit))
                ViewService.ShowDocument(new BaseGridView<DtoLessonBySubject, LessonBySubjectPresenter>(), e.Data.Id);
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Without the privilege the grid stays unfilled, and no error is raised.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.LessonsPadLessonSubjectLessonsEdit))
                view.DataList = OuService.GetUsedSubjects();
        }
    }
}
