/*
 * Annuls the selected orders after a warning dialog that shows how many orders will be affected.
 * The item is enabled only on a server other than Ou, and only when every selected order meets
 * three conditions: it is already canceled, the user holds AnnulateCanceledOrder, and it belongs
 * to the current OuId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Services.RefreshFilters;

namespace GUI.Core.Controls.ContextMenu.OrderView
{
    public class AnnulateOrderCMIController : ContextMenuItemController
    {
        private readonly OrderViewCMController controller;

        public AnnulateOrderCMIController(OrderViewCMController controller)
            : base("Аннулировать")
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            IList<DtoOrderInfo> orders = controller.GetSelectedItems<DtoOrderInfo>();
            string message = String.Format("Количество приказов, которые вы собираетесь аннулировать: {0}\r\nПродолжить ?",
                                            orders.Count);
            // Button2 (No) is the default button, so pressing Enter declines. On No, no service
            // call and no refresh happen.
            if (MessageBox.Show(message, "КИАСУО", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // For two selected orders, this makes two AnnulateOrder calls followed by a single
                // refresh.
                foreach (DtoOrderInfo order in orders)
                {
                    controller.OrderService.AnnulateOrder(order.Id);
                }
                controller.ViewService.RefreshByFilters(new CustomRefreshFilter(_ => true));
            }
        }

        public override void OnMenuOpening()
        {
            MenuItem.Enabled = controller.ContextService.ServerType != ApplicationServerType.Ou;
            // Skips the per-order checks when the server type has already disabled the item. With
            // an empty selection, the loop does nothing and only the server check decides.
            if (MenuItem.Enabled)
            foreach (var order in controller.GetSelectedItems<DtoOrderInfo>())
            {
                // Because && short-circuits, CanAnnulate is not called again after the first order
                // that fails.
                MenuItem.Enabled = MenuItem.Enabled && CanAnnulate(order);
            }
        }

        /// <summary>
        /// Checks run from cheapest to most specific: the canceled flag, then the privilege, then
        /// Ou ownership. The first failed check returns false.
        /// </summary>
        private bool CanAnnulate(DtoOrderInfo order)
        {
            if(!order.IsCanceled)
                return false;
            if (!RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.AnnulateCanceledOrder))
                return false;
            return controller.ContextService.OuId == order.OuId;
        }
    }
}
