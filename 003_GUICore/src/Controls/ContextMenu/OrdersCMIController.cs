/*
 * Submenu item whose entries are rebuilt from GetAviableOrders each time its drop-down opens. Each
 * available order type becomes an OrderCMIController entry built with its OrderTypeEx from the
 * dictionary service. Clicks are handled by those entries, so Do itself does nothing. The item is
 * enabled only while something is selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;

namespace GUI.Core.Controls.ContextMenu
{
    public abstract class OrdersCMIController : ContextMenuItemController
    {
        protected readonly OrderMenuController controller;
        protected IOrderService orderService { get { return controller.OrderService; } }

        protected OrdersCMIController(OrderMenuController controller) : base("Приказы")
        {
            this.controller = controller;
            MenuItem.DropDownOpening += (sender, e) => FillAviableOrders();
        }

        private void FillAviableOrders()
        {
            var drops = MenuItem.DropDown.Items;
            // Clearing first stops entries from piling up over repeated openings; fresh
            // controllers are created each time.
            drops.Clear();
            IDictionaryService svc = controller.DictionaryService;
            IList<OrderType> orders = GetAviableOrders();
            // Fetches the order-type dictionary on every drop-down opening, even when no order
            // types are available.
            EnumDict<OrderType, OrderTypeEx> enums = svc.GetEnum<OrderType, OrderTypeEx>();
            if (orders.Count > 0)
            {
                foreach (var order in orders)
                {
                    drops.Add(new OrderCMIController(controller, enums[order]).MenuItem);
                }
            }
            else
            {
               // A placeholder entry with text and no click handler, shown when the list is empty.
               drops.Add("Доступных приказов не найдено"); 
            }
        }

        protected abstract IList<OrderType> GetAviableOrders();

        public override void OnMenuOpening()
        {
            MenuItem.Enabled = controller.SelectedItems.Count > 0;
        }

        protected override void Do()
        {
        }
    }
}
