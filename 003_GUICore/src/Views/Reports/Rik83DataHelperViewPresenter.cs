/*
 * Loads the current workers' rows from the report service into the view. On save, it sends the
 * view's rows back and then reloads them, so the grid shows what the service returns after saving.
 */
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    /// <summary>The current OU's workers' 83-RIK data (IReportService.GetRik83DataHelpers); save keeps the corrections for the report.</summary>
    public class Rik83DataHelperViewPresenter : Document
    {
        private readonly IRik83DataHelperView view;

        public IReportService ReportService { private get; set; }

        public Rik83DataHelperViewPresenter(IRik83DataHelperView view)
        {
            this.view = view;
            view.SavePressed += OnSavePressed;
        }

        public override string Title
        {
            get { return "Работы по Рик"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            view.Data = ReportService.GetRik83DataHelpers();
        }

        private void OnSavePressed()
        {
            ReportService.SaveRik83DataPreview(view.Data);
            // Reloading replaces the grid's rows with a fresh copy from the service.
            ReloadDocument();
        }
    }
}
