/*
 * Starts creating a cancellation order for the selected order. CanCancel is asked about the first
 * selected row. If it reports errors, they are shown joined one per line and nothing else happens.
 * Otherwise an empty OrderCancelOrder is built for the whole selection and opened in
 * CancelOrderView in Create mode. Enabling depends on the server type, and, when exactly one order
 * is selected, on its type, canceled flag, privilege and OuId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Client;

using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using Contracts.Validation;

using GUI.Core.Views.Orders;

namespace GUI.Core.Controls.ContextMenu.OrderView
{
    public class CancelOrderCMIController : ContextMenuItemController
    {
        private readonly OrderViewCMController controller;

        public CancelOrderCMIController(OrderViewCMController controller)
            : base("Отменить")
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            IList<IHasId> items = controller.GetSelectedItems<IHasId>();
            // An empty selection returns without a dialog.
            if (items.Count == 0)
            {
                return;
            }
            DtoOrderInfo order = items[0] as DtoOrderInfo;
            ErrorList errors = controller.OrderService.CanCancel(order);
            if (errors.HasErrors)
            {
                var errList = new List<string>(errors.GetAllErrors());
                MessageBox.Show(string.Join(Environment.NewLine, errList.ToArray()), "Ошибка!");
                return;
            }
            
            // Re-reads the grid selection and passes all selected rows, not just the one that was
            // validated.
            var canceledOrder = controller.OrderService.GetEmptyOrder(OrderType.OrderCancelOrder, controller.GetSelectedItems<IHasId>());
            controller.ViewService.ShowOrder("CancelOrderView", canceledOrder, OrderViewMode.Create);
        }

        public override void OnMenuOpening()
        {
            var enabled = controller.ContextService.ServerType != ApplicationServerType.Ou;
            IList<IHasId> items = controller.GetSelectedItems<IHasId>();
            // With zero or several rows selected, this block is skipped and only the server-type
            // check decides. A single row that is not a DtoOrderInfo also leaves just that check.
            if (items.Count == 1)
            {
                DtoOrderInfo order = items[0] as DtoOrderInfo;
                if (order != null)
                {
                    var orderType = order.OrderType.Key;
                    // Example: one selected student order that is cancelable and not yet canceled,
                    // owned by the current Ou, with the user holding CancelStudentOrder, gives
                    // true on a non-Ou server.
                    enabled = enabled && orderType.IsCancelable() &&
                              !order.IsCanceled &&
                              (HasPrivilegeToCancel(order) && order.OuId == controller.ContextService.OuId);
                }
            }

            MenuItem.Enabled = enabled;
        }

        /// <summary>
        /// Student orders need CancelStudentOrder and worker orders need CancelWorkerOrder. Any
        /// other order type needs no privilege and returns true.
        /// </summary>
        private static bool HasPrivilegeToCancel(DtoOrderInfo order)
        {
            bool hasPrivilegeToCancel = true;
            OrderType orderType = order.OrderType.Key;
            if (orderType.IsStudentOrder())
            {
                hasPrivilegeToCancel = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.CancelStudentOrder);
            }
            else if (orderType.IsWorkerOrder())
            {
                hasPrivilegeToCancel = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.CancelWorkerOrder);
            }

            return hasPrivilegeToCancel;
        }
    }
}
