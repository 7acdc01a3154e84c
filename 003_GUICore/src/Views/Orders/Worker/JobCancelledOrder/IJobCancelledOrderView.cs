/*
 * Order data view where the presenter pushes the available Stavka strings and reads the chosen
 * one, alongside nullable cancellation and organ dates and reason texts.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Worker.JobCancelledOrder
{
    public interface IJobCancelledOrderView: IOrderDataView
    {
        IList<string> StavkaList { set; }

        string Stavka { get; set; }

        DateTime? CancelledDate { get; set; }

        DateTime? OrganDate { get; set; }

        string CancelledReason { get; set; }

        string Reason { get; set; }

        string OrganNumber { get; set; }
    }
}
