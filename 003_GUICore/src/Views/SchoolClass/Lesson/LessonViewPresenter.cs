/*
 * Shows a school class's lessons and the students of the selected lesson through two child
 * presenters on the view. Loading passes the lesson list to the lesson presenter. Selecting a
 * lesson fills the student list, and double-clicking one may open its marks. The dirty flag is
 * shared: the document combines both children's flags, and setting it pushes the value back down
 * to both.
 */
using Client;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.Services;
using GUI.Core.Services;
using GUI.Core.Views.Marks;
using EventArgs = System.EventArgs;

namespace GUI.Core.Views.SchoolClass.Lesson
{
    public class LessonViewPresenter : EditableDocument
    {
        private readonly ILessonView view;

        /// <summary>
        /// This is assigned from outside after construction and is needed once a double-click
        /// passes the privilege check.
        /// </summary>
        public IViewService ViewService { private get; set; }
        public ISchoolClassService SchoolClassService { private get; set; }

        private const string title = "Занятия";
        public LessonViewPresenter(ILessonView view) : base(view)
        {
            this.view = view;
            view.LessonPresenter.IsDirtyChanged += view_OnDirtyChanged;
        }

        /// <summary>
        /// The document is dirty while either child is dirty, since the two flags are ORed.
        /// </summary>
        private void view_OnDirtyChanged(object sender, EventArgs e)
        {
            IsDirty = view.LessonPresenter.IsDirty || view.StudentListPresenter.IsDirty;
        }

        public override bool IsDirty
        {
            get
            {
                return base.IsDirty;
            }
            // Writing the flag overwrites both children's flags too, so they stay in step with the
            // document.
            set
            {
                base.IsDirty = value;
                view.LessonPresenter.IsDirty = value;
                view.StudentListPresenter.IsDirty = value;
            }
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The loaded object must be a list of lessons, or this cast throws.
            var List = (System.Collections.Generic.IList<DtoSchoolClassLesson>)obj;

            view.LessonPresenter.SelectionChanged += OnSelectedLessonChanged;
            view.LessonPresenter.DoubleClick += OnLessonDoubleClick;

            view.LessonPresenter.LoadDocument(List);
        }

        /// <summary>
        /// Opens marks only if the user may view all marks, or may view class-master marks and is
        /// class master of the lesson's class. Otherwise the click does nothing.
        /// </summary>
        private void OnLessonDoubleClick(object sender, EventArgs<DtoSchoolClassLesson> e)
        {
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.MarkViewAll) ||
                (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.MarkViewClassMasterClass)
                    && SchoolClassService.IsCurrentUserClassMaster(e.Data.SchoolClassId)))
            {
                // A lesson with no type set opens as an ordinary lesson.
                ViewService.ShowDocument(new GUI.Core.Views.Marks.SchoolClassMarksView(), new MarkInfo { LessonId = e.Data.Id, LessonType = e.Data.LessonType ?? LessonType.Lesson, SchoolClassId = e.Data.SchoolClassId , LessonName = e.Data.LessonName, SchoolClassName = e.Data.SchoolClassName});
            }
        }

        /// <summary>
        /// Replaces the student rows with the StudentLesson collection of the newly selected
        /// lesson.
        /// </summary>
        void OnSelectedLessonChanged(object sender, EventArgs<DtoSchoolClassLesson> e)
        {
            view.StudentListPresenter.LoadDocument(e.Data.StudentLesson);
        }
    }
}
