using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// Shows the report that the view service's ShowReportForm hands in as its generator: the
    /// report is made when the document loads, and again on refresh. Each report shown is a
    /// document of its own, numbered, so that one report type shows for several regions at once.
    /// </summary>
    public class ReportPrintViewPresenter : Document
    {
        private static int shown;
        private readonly IReportPrintView view;
        private string title;

        public IReportViewService ReportViewService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }

        public ReportPrintViewPresenter(IReportPrintView view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            var report = ((Func<DtoReport>)obj)();
            if (title == null)
                title = string.Format("{0} ({1})", DictionaryService.GetEnum<ReportType, ReportTypeEx>()[report.ReportType].Text, ++shown);
            view.Template = ReportViewService.GetTemplate(report.ReportType);
            view.DtoReport = report;
        }
    }
}
