/*
 * Shows LessonsPadView as a pad, through ShowPad rather than ShowDocument, using the injected view
 * service. The class carries RequireAnyPrivilege with PadLessonYearSumView and Disable set to
 * true.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.SchoolClass.Lesson;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.PadLessonYearSumView, Disable = true)]
    public class ShowLessonsPadCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowPad("LessonsPadView");
        }
    }
}
