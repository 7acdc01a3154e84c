/*
 * Order info view that also receives the list of workers in the order.
 */
using System.Collections.Generic;
using Contracts.DTO.Orders;

namespace GUI.Core.Views.Orders
{
    public interface IWorkerOrderView : IOrderInfoView
    {
        IList<IDtoWorkerForOrder> Workers { set; }
    }
}
