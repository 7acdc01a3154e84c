/*
 * Opens the OtherReportsView document by name with no argument. It is marked with the same
 * SchoolClassSummaryRep privilege as the movement report command.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.SchoolClassSummaryRep, Disable = true)]
    public class ShowOtherReportViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }
        
        protected override void ReallyRun()
        {
            ViewService.ShowDocument("OtherReportsView");
        }
    }
}
