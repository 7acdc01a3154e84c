/*
 * A student variant of the order-list menu item: it fills the inherited OrdersCMIController logic
 * by asking the order service which student order types suit the current selection.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Controls.ContextMenu
{
    public class StudentOrdersCMIController : OrdersCMIController
    {
        public StudentOrdersCMIController(OrderMenuController controller) : base(controller) { }

        protected override IList<OrderType> GetAviableOrders()
        {
            return orderService.GetAviableStudentOrders(controller.SelectedItems);
        }
    }
}
