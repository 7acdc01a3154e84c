/*
 * Generic order item that can show, edit or otherwise open each selected order, according to its
 * view mode. In Show mode each order goes to the report form; in every other mode it goes to
 * ShowOrder with that mode. Full orders are loaded one by one from the order service when Do runs.
 * In Edit mode, each menu opening sets the item's enabled state from the server type, the user's
 * edit privilege for each order type, and each order's OuId.
 */
using System.Collections.Generic;

using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;

using Client;

using GUI.Core.Services;
using GUI.Core.Views.Orders;

namespace GUI.Core.Controls.ContextMenu.OrderView
{
    public class BaseOrderViewCMIController : ContextMenuItemController
    {
        private readonly OrderViewMode viewMode;
        protected OrderViewCMController controller;

        /// <summary>
        /// Each access makes one OrderService.Get call per selected row and builds a new list, so
        /// the data is as current as the moment Do reads it.
        /// </summary>
        protected IList<DtoBaseOrder> SelectedItems
        {
            get
            {
                List<DtoBaseOrder> items = new List<DtoBaseOrder>();
                
                foreach (DtoOrderInfo info in controller.GetSelectedItems<DtoOrderInfo>())
                {
                    items.Add(controller.OrderService.Get(info.Id));
                }

                return items;
            }
        }

        protected  BaseOrderViewCMIController(OrderViewCMController controller, string text)
            : base(text)
        {
            this.controller = controller;
        }

        public BaseOrderViewCMIController(OrderViewCMController controller, string text, OrderViewMode viewMode)
            : this(controller, text)
        {
            this.viewMode = viewMode;
        }

        protected override void Do()
        {
            // Opens one window per selected order; selecting three rows opens three windows.
            foreach (DtoBaseOrder item in SelectedItems)
            {
                if (viewMode == OrderViewMode.Show)
                {
                    controller.ViewService.ShowOrderReportForm(item, viewMode);
                }
                else
                {
                    controller.ViewService.ShowOrder(item, viewMode);
                }
            }
        }

        /// <summary>
        /// Only Edit mode touches Enabled; in other modes the item keeps its initial enabled state.
        /// In Edit mode with an empty selection, only the server check applies.
        /// </summary>
        public override void OnMenuOpening()
        {
            if (viewMode == OrderViewMode.Edit)
            {
                MenuItem.Enabled = controller.ContextService.ServerType != Contracts.Services.ApplicationServerType.Ou;
                foreach (var order in controller.GetSelectedItems<DtoOrderInfo>())
                {
                    MenuItem.Enabled = MenuItem.Enabled && CanEdit(order);
                }   
            }
        }

        /// <summary>
        /// Requires the edit privilege for this order's type and an OuId equal to the current
        /// context's; both must hold.
        /// </summary>
        private bool CanEdit(DtoOrderInfo order)
        {
            if (!RemoteHostInfo.Instance.User.HasAnyPrivilege(order.OrderType.Key.GetEditPrivilege()))
                return false;
            return controller.ContextService.OuId == order.OuId;
        }
    }
}
