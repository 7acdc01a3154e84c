/*
 * Drives an order list view: it loads the orders of the current study year, refetches them when
 * the date range changes, and shows only orders whose type is in the view's checked set. The
 * student, worker and other category checkboxes add or remove their order types from the visible
 * types. The "all" checkbox checks every dictionary type or none. ReallyLoadDocument must run
 * before any handler, because it sets orders and allOrderTypes, and the services must be assigned
 * before that. The isSettingData flag, shared by every handler, silences them while the load fills
 * the view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Iesi.Collections.Generic;

namespace GUI.Core.Views.Orders.OrderList
{
    public class OrderListViewPresenter : Document
    {
        #region Fields

        private readonly IOrderListView view;
        /// <summary>
        /// True only inside ReallyLoadDocument, so change events the view may raise while it is
        /// being filled do not refilter or refetch.
        /// </summary>
        private bool isSettingData;
        /// <summary>
        /// Orders of the current period, unfiltered; the visible list is always derived from this.
        /// </summary>
        private IList<DtoOrderInfo> orders;
        private EnumDict<OrderType, OrderTypeEx> allOrderTypes;

        #endregion

        #region Properties
        public IViewService ViewService { private get; set; }

        public IOrderService OrderService { private get; set; }

        public IContextService ContextService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Subscribes to all view events; nothing is loaded until ReallyLoadDocument runs.
        /// </summary>
        public OrderListViewPresenter(IOrderListView view)
        {
            this.view = view;
            view.DateChanged += OnDateChanged;
            view.StudentOrdersChanged += OnStudentOrdersChanged;
            view.WorkerOrdersChanged += OnWorkerOrdersChanged;
            view.OtherOrdersChanged += OnOtherOrdersChanged;
            view.OrderListChanged += OnOrderListChanged;
            view.OrderDoubleClick += OnOrderDoubleClick;
            view.AllOrdersChanged += OnAllOrdersChanged;
        }
        #endregion

        #region Private methods

        private void OnAllOrdersChanged(bool obj)
        {
            if (isSettingData)
            {
                return;
            }

            // Checking "all" selects every key of the order type dictionary, and unchecking clears
            // the set; the list is then refiltered.
            view.CheckedOrders = obj ? new LinkedHashSet<OrderType>(allOrderTypes.Keys) : new LinkedHashSet<OrderType>();
            OnOrderListChanged();
        }

        private void OnOrderDoubleClick(DtoOrderInfo data)
        {
            // The list item is only summary info, so the full order is fetched by Id before the
            // report form opens.
            ViewService.ShowOrderReportForm(OrderService.Get(data.Id), OrderViewMode.Show);
        }

        private void OnOrderListChanged()
        {
            if (isSettingData)
            {
                return;
            }

            var newVisibleOrders = new List<DtoOrderInfo>(orders.Count);
            foreach (var order in orders)
            {
                // Keeps an order only if its type key is in the checked set.
                if (view.CheckedOrders.Contains(order.OrderType.Key))
                {
                    newVisibleOrders.Add(order);
                }
            }

            view.VisibleOrders = newVisibleOrders;
            // Tri-state "all" box: with 5 visible types, 0 checked gives Unchecked, 3 gives
            // Indeterminate and 5 gives Checked.
            if (view.CheckedOrders.Count == 0)
            {
                view.AllOrdersChecked = CheckState.Unchecked;
            }
            else
            {
                view.AllOrdersChecked = (view.CheckedOrders.Count == view.VisibleOrderTypes.Count) 
                    ? CheckState.Checked : CheckState.Indeterminate;
            }
        }

        private void OnOtherOrdersChanged()
        {
            if (isSettingData)
            {
                return;
            }
            UpdateOrderTypes(view.OtherOrdersMarked, OrderCategory.OtherOrders);
        }

        private void OnWorkerOrdersChanged()
        {
            if (isSettingData)
            {
                return;
            }
            UpdateOrderTypes(view.WorkerOrdersMarked, OrderCategory.WorkerOrders);
        }

        private void OnStudentOrdersChanged()
        {
            if (isSettingData)
            {
                return;
            }
            UpdateOrderTypes(view.StudentOrdersMarked, OrderCategory.StudentOrders);
        }

        private void UpdateOrderTypes(bool? isSelected, IList<OrderType> orderList)
        {
            // A null value means the category checkbox is in its mixed state, so the visible types
            // are left unchanged.
            if (isSettingData || !isSelected.HasValue)
            {
                return;
            }

            var newVisibleOrderTypes = view.VisibleOrderTypes;

            if (isSelected.Value)
            {
                newVisibleOrderTypes.UnionWith(orderList);
            }
            else
            {
                newVisibleOrderTypes.ExceptWith(orderList);
            }

            // The changed set is assigned back so the view receives it through its property
            // setter.
            view.VisibleOrderTypes = newVisibleOrderTypes;
        }

        private void OnDateChanged()
        {
            if (isSettingData)
            {
                return;
            }


            // Refetches from the service for the new range and reapplies the current type filter.
            orders = OrderService.GetOrderListByPeriod(view.BeginDate, view.EndDate);
            OnOrderListChanged();
        }
        #endregion

        #region overrides
        public override string Title { get { return "Cписок приказов"; } }

        protected override void ReallyLoadDocument(object obj)
        {
            isSettingData = true;

            allOrderTypes = DictionaryService.GetEnum<OrderType, OrderTypeEx>();
            view.AllOrderTypes = allOrderTypes;
            // Loading starts with every type in OrderCategory.AllOrders checked and all three
            // categories marked.
            view.CheckedOrders = new LinkedHashSet<OrderType>(OrderCategory.AllOrders.ToArray());
            view.StudentOrdersMarked = true;
            view.WorkerOrdersMarked = true;
            view.OtherOrdersMarked = true;

            DtoStudyYear currentStudyYear = ContextService.StudyYear;
            view.BeginDate = currentStudyYear.BeginDate;
            view.EndDate = currentStudyYear.EndDate;

            orders = OrderService.GetOrderListByPeriod(currentStudyYear.BeginDate, currentStudyYear.EndDate);

            // The fetched list is shown without filtering, and "all" is set to Checked directly
            // instead of running OnOrderListChanged.
            view.VisibleOrders = orders.ToList();
            view.AllOrdersChecked = CheckState.Checked;

            isSettingData = false;
        }
        #endregion
    }
}
