/*
 * Receives a NineRays ReportGenerator through a set-only property.
 */
using NineRays.Reporting.Components;

namespace GUI.Core.Views.Lkarta.PrintStudentCard
{
    public interface IPrintStudentCardView
    {
        ReportGenerator ReportGenerator { set; }
    }
}
