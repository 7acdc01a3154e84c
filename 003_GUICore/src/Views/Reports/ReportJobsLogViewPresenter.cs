/*
 * Fills IReportJobsLogView from ICalculatedReportService.GetJobLog, with one formatted line per
 * entry. NeedRefresh is wired straight to ReloadDocument, so the refresh button reruns
 * ReallyLoadDocument.
 */
using System.Linq;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    /// <summary>The report jobs' runs, the newest first, each with its time and message.</summary>
    public class ReportJobsLogViewPresenter : Document
    {
        private readonly IReportJobsLogView view;

        public ICalculatedReportService CalculatedReportService { private get; set; }

        public ReportJobsLogViewPresenter(IReportJobsLogView view)
        {
            this.view = view;
            view.NeedRefresh += ReloadDocument;
        }

        public override string Title
        {
            get { return "Лог генерации отчетов"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Each line is the entry's date as day.month.year with 24-hour time to the second,
            // then two spaces and the message; lines keep the order GetJobLog returns.
            view.Data = CalculatedReportService.GetJobLog().Select(l => string.Format("{0:dd.MM.yyyy HH:mm:ss}  {1}", l.Date, l.Message)).ToArray();
        }
    }
}
