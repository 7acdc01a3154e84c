/*
 * Opens a new calculated report view, typed to the 2009 report info DTO, as a document with no
 * argument; no privilege attribute guards it.
 */
#region

using Contracts.Attributes;
using Contracts.DTO.Reports2009;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.Reports;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class ShowCalculatedReport2009ViewCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.ShowDocument(new CalculatedReportView<DtoCalculatedReports2009Info>(), null);
        }
    }
}
