/*
 * Loads the T-2 template into a new generator and asks the report service for the worker's T2
 * data. It puts that data into the generator under the data source name DTO and hands the
 * generator to the view. The title joins the report type's display text with the worker's short
 * name.
 */
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.T2;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using NineRays.Reporting.Components;

namespace GUI.Core.Views.Worker.T2
{
    /// <summary>
    /// The worker's T-2 card, as the pupil card is printed: the template of ReportType.T2 filled
    /// with the server's T2 report under the name DTO.
    /// </summary>
    public class T2ViewPresenter : Document
    {
        private readonly IT2View view;
        private string title;

        public IReportViewService ReportViewService { private get; set; }
        public IReportService ReportService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }

        public T2ViewPresenter(IT2View view)
        {
            this.view = view;
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The argument must be the worker id boxed as a long; any other boxed type fails the
            // cast below.
            KAssert.IsNotNull(obj);
            var workerId = (long) obj;

            var generator = new ReportGenerator();
            generator.LoadTemplate(ReportViewService.GetTemplate(ReportType.T2));
            var report = (T2Report) ReportService.GenerateT2Report(workerId);
            // The title is set only here, so it is null until the first load.
            title = string.Format("{0} - {1}", DictionaryService.GetEnum<ReportType, ReportTypeEx>()[ReportType.T2].Text, report.Fio.ShortFio);
            generator.DataSources["DTO"] = report;
            view.ReportGenerator = generator;
        }
    }
}
