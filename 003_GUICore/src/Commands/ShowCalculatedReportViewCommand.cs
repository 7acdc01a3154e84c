/*
 * Opens a new calculated-report view typed for DtoCalculatedReportsInfo, passing the view instance
 * and a null second argument to ShowDocument.
 */
using Contracts.DTO.Reports;
using GUI.Core.Services;
using GUI.Core.Views.Reports;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    public class ShowCalculatedReportViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument(new CalculatedReportView<DtoCalculatedReportsInfo>(), null);
        }
    }
}
