/*
 * A print view that fills a report template with a DtoReport. Template only stores the stream, and
 * the DtoReport setter loads it and shows the result, so Template must be set first.
 */
using System.IO;
using Contracts.DTO.Reports;
using NineRays.Reporting.Components;

namespace GUI.Core.Views.Reports
{
    /// <summary>A generated report, filled into its type's template.</summary>
    public class ReportPrintView : ReportDocumentView, IReportPrintView
    {
        private Stream template;

        public ReportPrintView()
        {
            Presenter = new ReportPrintViewPresenter(this);
        }

        public Stream Template
        {
            set { template = value; }
        }

        public DtoReport DtoReport
        {
            set
            {
                var generator = new ReportGenerator();
                generator.LoadTemplate(template);
                // The template reads the report object under the data source name "DTO".
                generator.DataSources["DTO"] = value;
                Show(generator);
            }
        }
    }
}
