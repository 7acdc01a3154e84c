/*
 * Adds a nullable DecisionDate, so no date can be held, and a DecisionNumber string.
 */
using System;

namespace GUI.Core.Views.Orders.Student
{
    public interface ICouncilDecisionView: IOrderDataView
    {
        DateTime? DecisionDate { get; set; }

        string DecisionNumber { get; set; }
    }
}
