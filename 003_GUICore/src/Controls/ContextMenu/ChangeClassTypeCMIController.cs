/*
 * Menu item that opens the modal SelectClassTypeView, passing it the selected rows. The item is
 * enabled only when no selected student has an order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Contracts.DTO;

namespace GUI.Core.Controls.ContextMenu
{
    public class ChangeClassTypeCMIController : ContextMenuItemController
    {
        private readonly StudentsCMController controller;

        public ChangeClassTypeCMIController(StudentsCMController controller)
            : base("Изменить параллель")
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            IList<IHasId> items = controller.GetSelectedItems<IHasId>();
            controller.ViewService.ShowModal("SelectClassTypeView", items, "Выбор параллели");
        }

        public override void OnMenuOpening()
        {
            // Re-evaluated on every opening: on while every selected student has zero orders, and
            // an empty selection passes.
            MenuItem.Enabled = CanDo(controller.SelectedItems);
        }

        private bool CanDo(IList<IHasId> items)
        {
            // Makes one order-count request per selected student each time the menu opens. All
            // stops at the first nonzero count: with counts 0, 2, 0 it returns false after the
            // second request.
            return items.All(t => controller.StudentService.GetStudentOrderCount(t.Id) == 0);
        }
    }
}
