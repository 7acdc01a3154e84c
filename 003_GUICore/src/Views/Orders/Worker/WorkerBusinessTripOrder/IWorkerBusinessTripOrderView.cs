/*
 * Order data view for a trip's purpose, destination, integer length, nullable start and end dates,
 * payer, reason, and a reason document's types, number and date.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Worker.WorkerBusinessTripOrder
{
    public interface IWorkerBusinessTripOrderView : IOrderDataView
    {
        string Purpose { get; set; }
        string Destination { get; set; }
        int Length { get; set; }
        DateTime? StartDate { get; set; }
        DateTime? EndDate { get; set; }
        string WhoPays { get; set; }
        string Reason { get; set; }
        IList<ReasonDocumentType> ReasonDocuments { set; }
        string ReasonNumber { get; set; }
        DateTime? ReasonDate { get; set; }

        /// <summary>
        /// Length, start and end each raise a separate event, so the presenter can react to
        /// whichever of the three values changed.
        /// </summary>
        event EventHandler LengthChanged;
        event EventHandler StartDateChanged;
        event EventHandler EndDateChanged;
    }
}
