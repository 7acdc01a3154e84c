/*
 * Shows a filled pupil card as a report: the presenter made in the constructor hands over a report
 * generator, and setting ReportGenerator displays that report.
 */
using GUI.Core.Views.Reports;
using NineRays.Reporting.Components;

namespace GUI.Core.Views.Lkarta.PrintStudentCard
{
    /// <summary>The pupil's card, filled for printing.</summary>
    public class PrintStudentCardView : ReportDocumentView, IPrintStudentCardView
    {
        public PrintStudentCardView()
        {
            Presenter = new PrintStudentCardViewPresenter(this);
        }

        public ReportGenerator ReportGenerator
        {
            set { Show(value); }
        }
    }
}
