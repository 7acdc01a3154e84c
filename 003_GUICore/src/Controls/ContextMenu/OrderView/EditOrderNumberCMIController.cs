/*
 * Opens the modal EditOrderNumberView for the first selected order. That order's info is loaded
 * fresh from the order service first. When the dialog returns OK, every view is refreshed. The
 * item is enabled on a server other than Ou and, when exactly one order is selected, only if the
 * user may edit that order type and the order belongs to the current OuId.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Client;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Services.RefreshFilters;

namespace GUI.Core.Controls.ContextMenu.OrderView
{
    public class EditOrderNumberCMIController : ContextMenuItemController
    {
        private const string title = "Изменить номер приказа";
        private readonly OrderViewCMController controller;

        public EditOrderNumberCMIController(OrderViewCMController controller)
            : base(title)
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            IList<IHasId> items = controller.GetSelectedItems<IHasId>();
            // Zero rows, or a first row that is not a DtoOrderInfo, ends the action without a
            // dialog.
            DtoOrderInfo dtoOrderInfo = items.Count > 0 ? items[0] as DtoOrderInfo : null;
            if (dtoOrderInfo == null)
            {
                return;
            }
            var order = controller.OrderService.Get(dtoOrderInfo.Id);
            // The privilege is checked again on the freshly loaded order before the dialog opens.
            // Because && short-circuits, the modal is not shown at all without that privilege.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(order.OrderInfo.OrderType.Key.GetEditPrivilege()) &&
                 controller.ViewService.ShowModal("EditOrderNumberView", order.OrderInfo, title) == DialogResult.OK)
            {
                controller.ViewService.RefreshByFilters(new CustomRefreshFilter(_ => true));
            }
        }

        public override void OnMenuOpening()
        {
            var enabled = controller.ContextService.ServerType != ApplicationServerType.Ou;
            IList<IHasId> items = controller.GetSelectedItems<IHasId>();
            // With several rows selected, only the server check applies, even though Do acts only
            // on the first row.
            if (items.Count == 1)
            {
                DtoOrderInfo order = items[0] as DtoOrderInfo;
                if (order != null)
                {
                    enabled = enabled &&
                              RemoteHostInfo.Instance.User.HasAnyPrivilege(order.OrderType.Key.GetEditPrivilege()) &&
                              controller.ContextService.OuId == order.OuId;
                }
            }

            MenuItem.Enabled = enabled;
        }
    }
}
