/*
 * Draws the orders pad: a group combo box and a type combo box above the list of gathered objects,
 * with an error box and three buttons below it. It turns user actions into events for
 * OrdersPadViewPresenter, which it creates last. The presenter answers by setting the groups,
 * types, errors, list and the publish button's state through this view's members. Beyond raising
 * events, its only logic is keeping the chosen group when the groups are refilled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.Validation;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.OrdersPad
{
    /// <summary>
    /// The orders pad in its plainest form: order group and type, the gathered objects, what
    /// stops the order, and the clear, refresh and publish buttons.
    /// </summary>
    public class OrdersPadView : EditableDocumentView, IOrdersPadView
    {
        private readonly ComboBox groupComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly ComboBox typeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        /// <summary>
        /// MultiExtended lets the user select several objects, so the Delete key can remove a whole
        /// selection at once.
        /// </summary>
        private readonly ListBox itemsListBox = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, DisplayMember = "Text" };
        private readonly TextBox errorsTextBox = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 60, ForeColor = Color.Red };
        private readonly Button publishButton = new Button { Text = "Создать приказ", AutoSize = true };

        public OrdersPadView()
        {
            Size = new Size(250, 400);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            var clearButton = new Button { Text = "Очистить", AutoSize = true };
            var refreshButton = new Button { Text = "Обновить", AutoSize = true };
            buttons.Controls.AddRange(new Control[] { clearButton, refreshButton, publishButton });
            // Docking lays the controls out from the last one in this collection to the first. So
            // the buttons sit at the very bottom with the errors above them, and the group combo
            // box sits above the type combo box at the top. The list, added first, fills the space
            // that is left.
            Controls.AddRange(new Control[] { itemsListBox, typeComboBox, groupComboBox, errorsTextBox, buttons });

            groupComboBox.DisplayMember = "Text";
            typeComboBox.DisplayMember = "Text";
            groupComboBox.SelectedIndexChanged += (sender, e) => raise(OrderGroupChanged, new EventArgs<DtoOrderGroup>(OrderGroup));
            typeComboBox.SelectedIndexChanged += (sender, e) => raise(OrderTypeChanged, new EventArgs<OrderType?>(OrderType));
            clearButton.Click += (sender, e) => raise(ClearButtonClick, e);
            refreshButton.Click += (sender, e) => raise(RefreshButtonClick, e);
            publishButton.Click += (sender, e) => raise(PublishButtonClick, e);
            itemsListBox.KeyDown += itemsKeyDown;
            itemsListBox.DoubleClick += itemsDoubleClick;
            Presenter = new OrdersPadViewPresenter(this);
        }

        /// <summary>
        /// Both overloads raise the event only when something has subscribed to it.
        /// </summary>
        private void raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null) handler(this, e);
        }

        private void raise(EventHandler handler, EventArgs e)
        {
            if (handler != null) handler(this, e);
        }

        private void itemsKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The selection is copied into a list before the event goes out, because the
                // presenter removes these items from the bound list, which changes SelectedItems.
                raise(DeleteKeyPressed, new EventArgs<IEnumerable<IOrderObject>>(itemsListBox.SelectedItems.Cast<IOrderObject>().ToList()));
            }
        }

        private void itemsDoubleClick(object sender, EventArgs e)
        {
            var item = itemsListBox.SelectedItem as IOrderObject;
            if (item != null)
            {
                raise(ItemDoubleClick, new EventArgs<IOrderObject>(item));
            }
        }

        public DtoOrderGroup OrderGroup
        {
            // Null when no group is selected.
            get { return (DtoOrderGroup) groupComboBox.SelectedItem; }
            set { groupComboBox.SelectedItem = value; }
        }

        /// <summary>
        /// The first group is chosen, so its order types are offered at once.
        /// </summary>
        public IList<DtoOrderGroup> OrderGroups
        {
            set
            {
                var selected = OrderGroup;
                groupComboBox.Items.Clear();
                groupComboBox.Items.AddRange(value.Cast<object>().ToArray());
                // Keeps the group that was selected, matched by Text rather than by reference. For
                // example, with "X" chosen, a new list that still has "X" keeps it selected;
                // otherwise the first group is chosen, or none when the list is empty.
                var same = value.FirstOrDefault(g => selected != null && g.Text == selected.Text);
                groupComboBox.SelectedItem = same ?? value.FirstOrDefault();
            }
        }

        public OrderType? OrderType
        {
            get
            {
                var item = typeComboBox.SelectedItem as OrderTypeEx;
                // Null when nothing, or something other than an OrderTypeEx, is selected.
                return item == null ? (OrderType?) null : item.Key;
            }
            // Selects the item whose Key equals the given type; when no item matches, SelectedItem
            // is given null.
            set { typeComboBox.SelectedItem = typeComboBox.Items.Cast<OrderTypeEx>().FirstOrDefault(t => t.Key.Equals(value)); }
        }

        public IList<OrderTypeEx> OrderTypes
        {
            set
            {
                // Unlike the groups, the earlier choice of type is not kept.
                typeComboBox.Items.Clear();
                typeComboBox.Items.AddRange(value.Cast<object>().ToArray());
            }
        }

        public void SetErrors(ErrorList errorList)
        {
            // Shows one error per line.
            errorsTextBox.Text = string.Join(Environment.NewLine, errorList.GetAllErrors().ToArray());
        }

        public BindingList<IOrderObject> DataList
        {
            // The list box is bound to the presenter's binding list, so objects the presenter adds
            // or removes show up here without further calls.
            set { itemsListBox.DataSource = value; }
        }

        public Control OrderGroupControl
        {
            get { return groupComboBox; }
        }

        public bool CanPublishOrder
        {
            get { return publishButton.Enabled; }
            set { publishButton.Enabled = value; }
        }

        public event EventHandler<EventArgs<OrderType?>> OrderTypeChanged;
        public event EventHandler<EventArgs<DtoOrderGroup>> OrderGroupChanged;
        public event EventHandler ClearButtonClick;
        public event EventHandler RefreshButtonClick;
        public event EventHandler PublishButtonClick;
        public event EventHandler<EventArgs<IEnumerable<IOrderObject>>> DeleteKeyPressed;
        public event EventHandler<EventArgs<IOrderObject>> ItemDoubleClick;

        public DialogResult ShowWarningMessage()
        {
            // The presenter empties the pad only when this returns OK.
            return MessageBox.Show("В панели приказов уже есть объекты другого вида. Убрать их?", "КИАСУО",
                                   MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
