/*
 * A context-menu item that opens a worker view for each selected row by Id. It is disabled when
 * the owning menu controller's selection is empty.
 */
using System.Collections.Generic;
using Contracts.DTO;
using GUI.Core.Controls.ContextMenu;

namespace GUI.Core.Controls.ContextMenu
{
    public class ShowWorkerCMIController : ContextMenuItemController
    {
        private readonly OrderMenuController controller;

        public ShowWorkerCMIController(OrderMenuController controller, string text) : base(text) { this.controller = controller; }

        /// <summary>
        /// Chains to the two-argument constructor, supplying the default caption.
        /// </summary>
        public ShowWorkerCMIController(OrderMenuController controller) : this(controller, "Открыть") {}
        protected override void Do()
        {
            IList<IHasId> items = controller.SelectedItems;
            // Each selected row gets its own ShowWorker call, made in list order.
            foreach (IHasId item in items) {
                controller.ViewService.ShowWorker(item.Id);
            }
        }

        public override void OnMenuOpening()
        {
            MenuItem.Enabled = controller.SelectedItems.Count > 0;
        }
    }
}
