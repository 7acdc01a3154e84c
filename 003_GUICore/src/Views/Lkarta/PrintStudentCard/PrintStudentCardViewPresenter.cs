/*
 * Prepares a printable student card: the load step takes a student id, loads the PrintStudentCard
 * template, asks the report service for the card data, and hands the configured ReportGenerator to
 * the view. The title combines the report type's dictionary text with the student's short name.
 * ReportViewService, ReportService and DictionaryService must be set before loading.
 */
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.PrintStudentCard;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using NineRays.Reporting.Components;

namespace GUI.Core.Views.Lkarta.PrintStudentCard
{
    /// <summary>
    /// Презентер для печати карточки студента
    /// </summary>
    public class PrintStudentCardViewPresenter : Document
    {
        private readonly IPrintStudentCardView view;
        /// <summary>
        /// Null until ReallyLoadDocument runs, so Title is empty before the first load.
        /// </summary>
        private string title;

        /// <summary>
        /// Сервис формы отчета
        /// </summary>
        public IReportViewService ReportViewService { private get; set; }

        /// <summary>
        /// Сервис отчетов
        /// </summary>
        public IReportService ReportService { private get; set; }

        /// <summary>
        /// Сервис словарей
        /// </summary>
        public IDictionaryService DictionaryService { private get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="view">Вид компонента: notnull</param>
        public PrintStudentCardViewPresenter(IPrintStudentCardView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Заголовок документа
        /// </summary>
        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // obj must be a boxed long student id; any other type fails the cast below.
            KAssert.IsNotNull(obj);
            var studentId = (long) obj;

            var generator = new ReportGenerator();
            generator.LoadTemplate(ReportViewService.GetTemplate(ReportType.PrintStudentCard));
            var report = (PrintStudentCardReport) ReportService.GeneratePrintValvalixCardReport(studentId);

            // The title takes the form "<report type text> - <ShortFio>".
            title = string.Format("{0} - {1}", DictionaryService.GetEnum<ReportType, ReportTypeEx>()[ReportType.PrintStudentCard].Text, report.Fio.ShortFio);

            // The report object is registered under the data source name "DTO", and the template's
            // bindings have to use that same name.
            generator.DataSources["DTO"] = report;

            // The generator is handed over only after both its template and its data are in place.
            view.ReportGenerator = generator;
        }
    }
}
