/*
 * Order data view of plain fields: nullable cancellation and organ dates, plus cancellation
 * reason, general reason and organ number strings.
 */
using System;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.Orders.Worker.DirectorCancelledOrder
{
    public interface IDirectorCancelledOrderView: IOrderDataView
    {
        DateTime? CancelledDate { get; set; }

        DateTime? OrganDate { get; set; }

        string CancelledReason { get; set; }

        string Reason { get; set; }

        string OrganNumber { get; set; }
    }
}
