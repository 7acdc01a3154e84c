/*
 * Opens the shared GosReportsView document for the GosReports2009 report group. The class is
 * marked as requiring GOSReportAccess.
 */
using Contracts.Attributes;
using Contracts.DTO.Dictionaries;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.GOSReportAccess, Disable = true)]
    public class ShowGosReport2009ViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }
        
        protected override void ReallyRun()
        {
            ViewService.ShowDocument("GosReportsView", ReportGroupType.GosReports2009);
        }
    }
}
