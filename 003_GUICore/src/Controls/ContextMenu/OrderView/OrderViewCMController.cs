/*
 * Context menu for the orders grid. The services the items use are exposed as properties filled by
 * the base constructor's Spring wiring. Five items are built in a fixed order: edit, edit number,
 * cancel, annul and show.
 */
using System.Windows.Forms;
using Contracts.Services;
using GUI.Core.Services;
using GUI.Core.Views.Orders;
using VelneLin.BODataGridView;

namespace GUI.Core.Controls.ContextMenu.OrderView
{
    public class OrderViewCMController : ContextMenuController
    {
        public IOrderService OrderService { get; set; }

        public IContextService ContextService { get; set; }

        public IViewService ViewService { get; set; }

        public OrderViewCMController(ContextMenuStrip menuStrip, BODataGridView dataGridView) : base(menuStrip, dataGridView)
        {
        }

        /// <summary>
        /// The order of addController calls is the menu order, and OnMenuOpening runs on the items
        /// in this same order.
        /// </summary>
        protected override void addSubcontrollers()
        {
            addController(new BaseOrderViewCMIController(this, "Редактировать", OrderViewMode.Edit));
            addController(new EditOrderNumberCMIController(this));
            addController(new CancelOrderCMIController(this));
            addController(new AnnulateOrderCMIController(this));
            addController(new BaseOrderViewCMIController(this, "Показать", OrderViewMode.Show));
        }
    }
}
