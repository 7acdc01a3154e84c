/*
 * Creates its presenter when constructed; the presenter hands in a report generator, which the
 * view shows at once.
 */
using GUI.Core.Views.Reports;
using NineRays.Reporting.Components;

namespace GUI.Core.Views.Worker.T2
{
    /// <summary>The worker's personal card T-2, filled for printing.</summary>
    public class T2View : ReportDocumentView, IT2View
    {
        public T2View()
        {
            Presenter = new T2ViewPresenter(this);
        }

        public ReportGenerator ReportGenerator
        {
            // Write-only: each assignment shows the given report, and the view keeps no generator
            // to read back.
            set { Show(value); }
        }
    }
}
