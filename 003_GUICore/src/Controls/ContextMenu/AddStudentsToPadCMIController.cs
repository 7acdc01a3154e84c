/*
 * Context menu item that sends the student rows selected in the grid, read as IHasId, to the
 * orders pad through the view service. OnMenuOpening does nothing, so the item stays enabled.
 */
using Contracts.DTO;

namespace GUI.Core.Controls.ContextMenu
{
    public class AddStudentsToPadCMIController : ContextMenuItemController
    {
        private readonly StudentsCMController controller;

        public AddStudentsToPadCMIController(StudentsCMController controller)
            : base("Добавить в панель приказов")
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            controller.ViewService.AddStudentsToOrdersPad(controller.GetSelectedItems<IHasId>());
        }

        public override void OnMenuOpening()
        {
        }
    }
}
