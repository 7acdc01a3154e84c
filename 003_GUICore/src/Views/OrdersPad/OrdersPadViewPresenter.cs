/*
 * Keeps the pad's gathered objects in one binding list that the view shows, together with a mode
 * saying whether they are students or workers. New objects arrive through AcceptStudents or
 * AcceptWorkers. Every change to the list, the group or the type ends in checkOrder. checkOrder
 * asks the order service what stops the chosen order and enables publishing only when nothing
 * does. Publishing asks the service for an empty order built from the gathered ids and opens it
 * for creation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.Orders;
using Spring.WinForms.Events;

namespace GUI.Core.Views.OrdersPad
{
    /// <summary>
    /// The orders pad: gathers students or staff members (never both), lets the user pick an order
    /// group and type, shows what stops that order, and opens a new order for the gathered list.
    /// </summary>
    public class OrdersPadViewPresenter : EditableDocument
    {
        private readonly IOrdersPadView view;
        private readonly BindingList<IOrderObject> items = new BindingList<IOrderObject>();
        /// <summary>
        /// NotSet until objects are first accepted, and again after clear. The mode decides which
        /// groups are offered, which check checkOrder runs and which card a double click opens.
        /// </summary>
        private OrdersPadMode mode = OrdersPadMode.NotSet;

        public IOrderService OrderService { private get; set; }
        public IViewService ViewService { private get; set; }

        public OrdersPadViewPresenter(IOrdersPadView view) : base(view)
        {
            this.view = view;
            view.OrderGroupChanged += (sender, e) => showOrderTypes(e.Data);
            view.OrderTypeChanged += (sender, e) => checkOrder();
            view.ClearButtonClick += (sender, e) => clear();
            view.RefreshButtonClick += (sender, e) => ReloadDocument();
            view.PublishButtonClick += (sender, e) => publish();
            view.DeleteKeyPressed += onDeleteKeyPressed;
            view.ItemDoubleClick += onItemDoubleClick;
        }

        public IOrdersPadView View
        {
            get { return view; }
        }

        public override string Title
        {
            get { return "Приказы"; }
        }

        public override string Icon
        {
            get { return "OrdersPadIcon"; }
        }

        public void AcceptStudents(ICollection<IHasId> ids)
        {
            // The service call is wrapped in a function so that it runs only after accept has
            // decided to go on.
            accept(OrdersPadMode.StudentsMode, () => OrderService.GetDtoStudentForPad(ids.ToList()).Cast<IOrderObject>());
        }

        public void AcceptWorkers(ICollection<IHasId> ids)
        {
            accept(OrdersPadMode.WorkersMode, () => OrderService.GetDtoWorkerForPad(ids.ToList()).Cast<IOrderObject>());
        }

        /// <summary>
        /// Objects of the other kind are dropped first, once the user agrees; an object already in
        /// the pad is not added twice.
        /// </summary>
        private void accept(OrdersPadMode newMode, Func<IEnumerable<IOrderObject>> load)
        {
            // For example, with three students in the pad, AcceptWorkers asks the user first. On
            // Cancel nothing changes and no workers are fetched; on OK the students are dropped
            // and the workers come in.
            if (mode != newMode && items.Count > 0)
            {
                if (view.ShowWarningMessage() != DialogResult.OK)
                {
                    return;
                }
                items.Clear();
            }
            mode = newMode;
            foreach (var item in load())
            {
                // Duplicates are found by Id, so accepting the same students twice still leaves
                // one line for each.
                if (!items.Any(i => i.Id == item.Id))
                {
                    items.Add(item);
                }
            }
            showOrderGroups();
        }

        private void clear()
        {
            items.Clear();
            // Back to NotSet, so every group is offered again.
            mode = OrdersPadMode.NotSet;
            showOrderGroups();
        }

        private void onDeleteKeyPressed(object sender, EventArgs<IEnumerable<IOrderObject>> e)
        {
            foreach (var item in e.Data.ToList())
            {
                items.Remove(item);
            }
            // The mode stays even when the last object is removed, so the groups stay limited to
            // that kind until clear.
            checkOrder();
        }

        private void onItemDoubleClick(object sender, EventArgs<IOrderObject> e)
        {
            // In NotSet mode a double click does nothing.
            if (mode == OrdersPadMode.StudentsMode)
            {
                ViewService.ShowLKarta(e.Data.Id);
            }
            else if (mode == OrdersPadMode.WorkersMode)
            {
                ViewService.ShowWorker(e.Data.Id);
            }
        }

        /// <summary>
        /// Only the groups of the pad's kind of objects are offered.
        /// </summary>
        private void showOrderGroups()
        {
            var groups = OrderService.GetOrderGroups();
            if (mode == OrdersPadMode.StudentsMode)
            {
                groups = groups.Where(g => g.OrderGroupType == OrderGroupType.StudentOrders).ToList();
            }
            else if (mode == OrdersPadMode.WorkersMode)
            {
                groups = groups.Where(g => g.OrderGroupType == OrderGroupType.WorkerOrders).ToList();
            }
            view.OrderGroups = groups;
            showOrderTypes(view.OrderGroup);
        }

        private void showOrderTypes(DtoOrderGroup group)
        {
            // When no group is chosen, the type list is empty.
            view.OrderTypes = group == null ? new List<OrderTypeEx>() : group.OrderTypes;
            checkOrder();
        }

        private void checkOrder()
        {
            var list = items.Cast<IHasId>().ToList();
            // Worker orders are checked only in WorkersMode; NotSet and StudentsMode both use the
            // student check.
            var errors = mode == OrdersPadMode.WorkersMode
                             ? OrderService.CanDoWorkerOrder(view.OrderType, list)
                             : OrderService.CanDoStudentOrder(view.OrderType, list);
            view.SetErrors(errors);
            // The other orders (an arbitrary order) are for no pupils or workers.
            var forNone = view.OrderGroup != null && view.OrderGroup.OrderGroupType == OrderGroupType.OtherOrders;
            // For example, a chosen student order with two students and no errors enables the
            // button. With an empty pad the button stays off unless the group is of other orders.
            view.CanPublishOrder = view.OrderType != null && (items.Count > 0 || forNone) && !errors.HasErrors;
        }

        private void publish()
        {
            if (view.OrderType == null)
            {
                return;
            }
            // The pad keeps its objects after the order opens.
            var order = OrderService.GetEmptyOrder(view.OrderType.Value, items.Cast<IHasId>().ToList());
            ViewService.ShowOrder(order, OrderViewMode.Create);
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Each load binds the same list object, so the gathered objects survive a reload while
            // the groups are fetched anew.
            view.DataList = items;
            showOrderGroups();
        }

        public override object ReallySaveDocument()
        {
            // Returns the same list the view shows.
            return items;
        }
    }
}
