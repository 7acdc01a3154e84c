/*
 * A worker variant of the order-list menu item: the order types it offers come from the order
 * service's worker list for the current selection.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Controls.ContextMenu
{
    public class WorkerOrdersCMIController : OrdersCMIController
    {
        public WorkerOrdersCMIController(OrderMenuController controller) : base(controller) { }

        protected override IList<OrderType> GetAviableOrders()
        {
            return orderService.GetAviableWorkerOrders(controller.SelectedItems);
        }
    }
}
