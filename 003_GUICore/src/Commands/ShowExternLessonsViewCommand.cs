/*
 * Opens the LessonSchoolClassView document with a deferred loader for extern lessons of the
 * configured ClassType in the current study plan. It then sets the document's title from a fixed
 * prefix followed by the class type's text.
 */
using System;
using Contracts.Attributes;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.SchoolClass.Lesson;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.SchoolClassView, Disable = true)]
    public class ShowExternLessonsViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }
        public ILessonService LessonService { private get; set; }
        public IContextService ContextService { private get; set; }

        public virtual ClassType ClassType { private get; set; }

        protected override void ReallyRun()
        {
            // The lambda reads StudyPlanId and ClassType when the view service invokes it, not
            // now, so it sees their values at load time.
            var loadMethod = new Func<object>(() => LessonService.GetExternLessons(ContextService.StudyPlanId, ClassType));
            var title = "Экстернат " + ClassType.GetClassText();
            // The callback casts the view's document to LessonSchoolClassViewPresenter; any other
            // document type throws InvalidCastException.
            ViewService.ShowDocument("LessonSchoolClassView", loadMethod, (view) =>
                                                                               {
                                                                                   ((LessonSchoolClassViewPresenter)
                                                                                    view.Document).SetTitle(title);
                                                                               });
        }
    }
}
