/*
 * Opens the MovementReportView document by name. The class is marked as needing
 * SchoolClassSummaryRep, the privilege the other-reports and query-designer commands also name.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.SchoolClassSummaryRep, Disable = true)]
    public class ShowMovementReportCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument("MovementReportView");
        }
    }
}
