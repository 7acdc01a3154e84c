/*
 * A context-menu item that creates a new order of one fixed type for the selected rows. It is
 * enabled only when CanDo accepts the selection. When clicked, it asks the order service for an
 * empty order built from that selection and opens it in create mode.
 */
using System.Collections.Generic;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using GUI.Core.Views.Orders;

namespace GUI.Core.Controls.ContextMenu
{
    public class OrderCMIController : ContextMenuItemController
    {
        /// <summary>
        /// Supplies the item caption, which the constructor passes to the base, and the key used to
        /// request the empty order.
        /// </summary>
        private readonly OrderTypeEx orderTypeEx;
        protected readonly OrderMenuController controller;

        public override void OnMenuOpening()
        {
            MenuItem.Enabled = CanDo(controller.SelectedItems);
        }

        /// <summary>
        /// Derived items can override this to narrow when the item is enabled; by default only an
        /// empty selection disables it.
        /// </summary>
        protected virtual bool CanDo(IList<IHasId> items)
        {
            return items.Count > 0;
        }

        public OrderCMIController(OrderMenuController controller, OrderTypeEx orderTypeEx) : base(orderTypeEx.Text)
        {
            this.controller = controller;
            this.orderTypeEx = orderTypeEx;
        }

        protected override void Do()
        {
            DtoBaseOrder order = controller.OrderService.GetEmptyOrder(orderTypeEx.Key, controller.SelectedItems);
            controller.ViewService.ShowOrder(order, OrderViewMode.Create);
        }
    }
}
