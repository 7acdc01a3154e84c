/*
 * Shows the SchoolClassListView pad. The class is marked with RequireAnyPrivilege listing
 * SchoolClassView and DegreeLessonView, the same pair as the command that opens a single school
 * class document.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.SchoolClass;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.SchoolClassView, Privilege.DegreeLessonView, Disable = true)]
    public class ShowSchoolClassPadCommand: BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowPad("SchoolClassListView");
        }
    }
}
