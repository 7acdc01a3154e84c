/*
 * A context-menu item that calls the view service's ShowLKarta with the Id of each selected row.
 * It is disabled when the owning menu controller has no selected items.
 */
using System.Collections.Generic;
using Contracts.DTO;
using GUI.Core.Controls.ContextMenu;

namespace GUI.Core.Controls.ContextMenu
{
    public class ShowStudentCMIController : ContextMenuItemController
    {
        private readonly OrderMenuController controller;

        public ShowStudentCMIController(OrderMenuController controller, string text) : base(text) { this.controller = controller; }

        /// <summary>
        /// Uses a fixed default caption.
        /// </summary>
        public ShowStudentCMIController(OrderMenuController controller) : base("Открыть") { this.controller = controller; }

        protected override void Do()
        {
            IList<IHasId> items = controller.SelectedItems;
            // Selecting three rows makes three separate ShowLKarta calls; repeated Ids are not
            // filtered out.
            foreach (IHasId item in items)
            {
                controller.ViewService.ShowLKarta(item.Id);
            }
        }

        public override void OnMenuOpening()
        {
            MenuItem.Enabled = controller.SelectedItems.Count > 0;
        }
    }
}
