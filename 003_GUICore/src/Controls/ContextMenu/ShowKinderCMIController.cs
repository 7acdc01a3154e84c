/*
 * Opens one kinder card view per selected item through ShowKinderLKarta. The item is enabled only
 * while at least one row is selected. One constructor takes a custom caption; the other uses
 * "Открыть".
 */
using Contracts.DTO;
using GUI.Core.Views.Orders;

namespace GUI.Core.Controls.ContextMenu
{
    public class ShowKinderCMIController : ContextMenuItemController
    {
        private readonly OrderMenuController controller;

        public ShowKinderCMIController(OrderMenuController controller, string text)
            : base(text)
        {
            this.controller = controller;
        }

        public ShowKinderCMIController(OrderMenuController controller)
            : base("Открыть")
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            var dtos = controller.SelectedItems;
            // Selecting three rows makes three ShowKinderLKarta calls, each with one row's Id.
            foreach (var dto in dtos)
            {
                controller.ViewService.ShowKinderLKarta(dto.Id);
            }
        }

        public override void OnMenuOpening()
        {
            MenuItem.Enabled = controller.SelectedItems.Count > 0;
        }
    }
}
