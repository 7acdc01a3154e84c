/*
 * Context menu item that sends the worker rows selected in the grid, read as IHasId, to the orders
 * pad through the view service. OnMenuOpening does nothing, so the item stays enabled.
 */
using Contracts.DTO;

namespace GUI.Core.Controls.ContextMenu
{
    public class AddWorkersToPadCMIController : ContextMenuItemController
    {
        private readonly WorkersCMController controller;

        public AddWorkersToPadCMIController(WorkersCMController controller)
            : base("Добавить в панель приказов")
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            controller.ViewService.AddWorkersToOrdersPad(controller.GetSelectedItems<IHasId>());
        }

        public override void OnMenuOpening()
        {
        }
    }
}
