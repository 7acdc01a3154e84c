/*
 * Shows orders filtered by date range and order type. A left panel holds two date pickers, three
 * three-state kind boxes, an all-types box and a checklist of types, and a read-only grid shows
 * the orders. The view raises an event for each filter change and leaves the filtering to the
 * presenter, which sets back the orders shown, the types listed, the checked types and the box
 * states. The listed types and the checked types are kept as separate sets, and FillTypes rebuilds
 * the checklist from both, in the order of the full type list. Double-clicking an order row passes
 * that order to OrderDoubleClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls.ContextMenu.OrderView;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.BODataGridView;

namespace GUI.Core.Views.Orders.OrderList
{
    /// <summary>
    /// The order list: the period, the kinds and types of orders shown, and the orders with the
    /// order actions in their context menu.
    /// </summary>
    public class OrderListView : DocumentViewBase, IOrderListView
    {
        /// <summary>
        /// Columns for the number, the date, the order type's text and the canceled flag.
        /// </summary>
        private static readonly ClassDisplayStyle Style = new ClassDisplayStyle(
            "Number:Caption=Номер;r", "Date:Caption=Дата;r", "OrderType.Text:Caption=Приказ;r", "IsCanceled:Caption=Отменён;r");

        private readonly DateTimePicker beginDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker endDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Short };
        private readonly CheckBox studentCheckBox = new CheckBox { Text = "По ученикам", ThreeState = true };
        private readonly CheckBox workerCheckBox = new CheckBox { Text = "По сотрудникам", ThreeState = true };
        private readonly CheckBox otherCheckBox = new CheckBox { Text = "Прочие", ThreeState = true };
        /// <summary>
        /// AutoCheck is off, so a click never changes this box itself; its state comes only from
        /// AllOrdersChecked.
        /// </summary>
        private readonly CheckBox allCheckBox = new CheckBox { Text = "Все типы", ThreeState = true, AutoCheck = false };
        private readonly CheckedListBox typesListBox = new CheckedListBox { CheckOnClick = true };
        private readonly BODataGridView dataGrid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        private IList<OrderTypeEx> allOrderTypes = new List<OrderTypeEx>();
        private ISet<OrderType> visibleOrderTypes = new HashSet<OrderType>();
        /// <summary>
        /// Checked types are kept even while they are not listed, so a type that is hidden and then
        /// listed again comes back checked.
        /// </summary>
        private ISet<OrderType> checkedOrders = new HashSet<OrderType>();
        /// <summary>
        /// Set while FillTypes rebuilds the checklist, so the checks it makes there are not taken
        /// as the user's.
        /// </summary>
        private bool filling;

        public OrderListView()
        {
            var left = new Panel { Dock = DockStyle.Left, Width = 300 };
            left.Controls.Add(new Label { Text = "С", Location = new Point(3, 8), AutoSize = true });
            beginDatePicker.SetBounds(30, 4, 110, 20);
            left.Controls.Add(new Label { Text = "по", Location = new Point(150, 8), AutoSize = true });
            endDatePicker.SetBounds(175, 4, 110, 20);
            studentCheckBox.SetBounds(3, 32, 140, 20);
            workerCheckBox.SetBounds(150, 32, 140, 20);
            otherCheckBox.SetBounds(3, 54, 140, 20);
            allCheckBox.SetBounds(150, 54, 140, 20);
            typesListBox.SetBounds(3, 80, 290, 500);
            typesListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            left.Controls.AddRange(new Control[] { beginDatePicker, endDatePicker, studentCheckBox, workerCheckBox, otherCheckBox, allCheckBox, typesListBox });
            Controls.Add(dataGrid);
            // Added after the Fill-docked grid so the 300-pixel left panel is laid out first and
            // the grid takes the rest.
            Controls.Add(left);
            Size = new Size(900, 600);
            new OrderViewCMController(new ContextMenuStrip(), dataGrid);
            Presenter = new OrderListViewPresenter(this);

            // Handlers are attached after the presenter is created, so anything it sets in its
            // constructor raises none of these events.
            beginDatePicker.ValueChanged += delegate { Fire(DateChanged); };
            endDatePicker.ValueChanged += delegate { Fire(DateChanged); };
            studentCheckBox.CheckStateChanged += delegate { Fire(StudentOrdersChanged); };
            workerCheckBox.CheckStateChanged += delegate { Fire(WorkerOrdersChanged); };
            otherCheckBox.CheckStateChanged += delegate { Fire(OtherOrdersChanged); };
            allCheckBox.Click += delegate
            {
                // Asks to check all types unless the box is fully checked: from Unchecked or
                // Indeterminate the argument is true, and from Checked it is false.
                if (AllOrdersChanged != null) AllOrdersChanged(allCheckBox.CheckState != CheckState.Checked);
            };
            typesListBox.ItemCheck += (sender, e) =>
            {
                if (filling) return;
                // ItemCheck fires before the item's state changes, so the new state is read from
                // e.NewValue.
                var type = ((OrderTypeEx)typesListBox.Items[e.Index]).Key;
                if (e.NewValue == CheckState.Checked) checkedOrders.Add(type);
                else checkedOrders.Remove(type);
                Fire(OrderListChanged);
            };
            dataGrid.CellDoubleClick += (sender, e) =>
            {
                // A row index below zero is the header row and is ignored.
                var order = e.RowIndex < 0 ? null : dataGrid.Rows[e.RowIndex].DataBoundItem as DtoOrderInfo;
                if (order != null && OrderDoubleClick != null) OrderDoubleClick(order);
            };
        }

        private void Fire(Action handler)
        {
            if (handler != null) handler();
        }

        private void FillTypes()
        {
            filling = true;
            typesListBox.Items.Clear();
            foreach (var type in allOrderTypes.Where(t => visibleOrderTypes.Contains(t.Key)))
                typesListBox.Items.Add(type, checkedOrders.Contains(type.Key));
            filling = false;
        }

        public event Action DateChanged;

        public event Action StudentOrdersChanged;

        public event Action WorkerOrdersChanged;

        public event Action OtherOrdersChanged;

        public event Action OrderListChanged;

        public event Action<bool> AllOrdersChanged;

        public event Action<DtoOrderInfo> OrderDoubleClick;

        public IList<DtoOrderInfo> VisibleOrders
        {
            // The grid binds a copy of the list, styled with the columns above.
            set { dataGrid.DataSource = new BODataSource(typeof(DtoOrderInfo), new List<DtoOrderInfo>(value), Style); }
        }

        public bool? StudentOrdersMarked
        {
            get { return Marked(studentCheckBox); }
            set { Mark(studentCheckBox, value); }
        }

        public bool? WorkerOrdersMarked
        {
            get { return Marked(workerCheckBox); }
            set { Mark(workerCheckBox, value); }
        }

        public bool? OtherOrdersMarked
        {
            get { return Marked(otherCheckBox); }
            set { Mark(otherCheckBox, value); }
        }

        private static bool? Marked(CheckBox box)
        {
            // Indeterminate maps to null, and the other two states map to the box's Checked value.
            return box.CheckState == CheckState.Indeterminate ? (bool?)null : box.Checked;
        }

        private static void Mark(CheckBox box, bool? value)
        {
            box.CheckState = value == null ? CheckState.Indeterminate : value.Value ? CheckState.Checked : CheckState.Unchecked;
        }

        public DateTime BeginDate
        {
            // Only the date part is returned; the time of day the picker holds is dropped.
            get { return beginDatePicker.Value.Date; }
            set { beginDatePicker.Value = value; }
        }

        public DateTime EndDate
        {
            get { return endDatePicker.Value.Date; }
            set { endDatePicker.Value = value; }
        }

        public IList<OrderTypeEx> AllOrderTypes
        {
            set
            {
                // Setting the full list makes every type listed again but, unlike
                // VisibleOrderTypes, raises no OrderListChanged.
                allOrderTypes = value;
                visibleOrderTypes = new HashSet<OrderType>(value.Select(t => t.Key));
                FillTypes();
            }
        }

        /// <summary>
        /// The types listed; a type that leaves the list is no longer among the checked orders.
        /// </summary>
        public ISet<OrderType> VisibleOrderTypes
        {
            // Returns a copy, so callers cannot change the view's own set.
            get { return new HashSet<OrderType>(visibleOrderTypes); }
            set
            {
                visibleOrderTypes = new HashSet<OrderType>(value);
                FillTypes();
                Fire(OrderListChanged);
            }
        }

        public ISet<OrderType> CheckedOrders
        {
            // Filtered by the listed types: with {A, B} checked and only A listed, the result is
            // {A}.
            get { return new HashSet<OrderType>(checkedOrders.Where(visibleOrderTypes.Contains)); }
            set
            {
                // Rebuilds the checklist without raising OrderListChanged.
                checkedOrders = new HashSet<OrderType>(value);
                FillTypes();
            }
        }

        public CheckState AllOrdersChecked
        {
            get { return allCheckBox.CheckState; }
            set { allCheckBox.CheckState = value; }
        }
    }
}
