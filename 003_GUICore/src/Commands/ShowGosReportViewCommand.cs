/*
 * Asks the injected view service to open the report document for the general report group. The
 * class is marked as needing GOSReportAccess, the same privilege its 2009 counterpart needs.
 */
using Contracts.Attributes;
using Contracts.DTO.Dictionaries;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.GOSReportAccess, Disable = true)]
    public class ShowGosReportViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            // Shares "GosReportsView" with the 2009 command; here the group is
            // ReportGroupType.GosReports.
            ViewService.ShowDocument("GosReportsView", ReportGroupType.GosReports);
        }
    }
}
