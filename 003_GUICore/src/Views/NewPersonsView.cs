using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views
{
    /// <summary>
    /// The list half of the new pupils', children's and workers' views: the form for one person
    /// above, the buttons, the entries added so far below. A double-click on an entry loads it into
    /// the form for editing. The views add their own fields and rows of the form.
    /// </summary>
    public class NewPersonsView<TItem> : EditableDocumentView
    {
        // Placed by hand: the error marks are added beside their controls, which a layout panel would move.
        protected readonly Panel form = new Panel { Dock = DockStyle.Top, Height = 220 };
        protected readonly TextBox familyTextBox = new TextBox { Width = 200 };
        protected readonly TextBox nameTextBox = new TextBox { Width = 200 };
        protected readonly TextBox surnameTextBox = new TextBox { Width = 200 };
        protected readonly ComboBox sexComboBox = FormFields.Combo(200);
        protected readonly DateTimePicker birthdatePicker;
        protected readonly TextBox birthplaceTextBox = new TextBox { Width = 200 };
        protected readonly ComboBox citizenshipComboBox = FormFields.Combo(200);
        protected readonly ComboBox documentTypeComboBox = FormFields.Combo(200);
        protected readonly TextBox documentSeriaTextBox = new TextBox { Width = 200 };
        protected readonly TextBox documentNumberTextBox = new TextBox { Width = 200 };
        protected readonly TextBox documentGivenByTextBox = new TextBox { Width = 200 };
        protected readonly DateTimePicker documentGivenDatePicker;
        protected readonly Button saveEditedButton = new Button { Text = "Изменить", AutoSize = true };
        protected readonly BODataGridView grid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly Button addButton = new Button { Text = "Добавить", AutoSize = true };
        private readonly Button removeButton = new Button { Text = "Удалить", AutoSize = true };
        private readonly Button saveButton = new Button { Text = "Сохранить", AutoSize = true };
        private readonly string caption;
        protected string overwriteQuestion = "Заменить введенные данные?";
        // The first row's top, the rows' step, and the left caption's, left field's, right caption's and right field's left.
        protected int rowTop = 5, rowStep = 26;
        protected int[] columns = { 5, 130, 360, 500 };
        // Whether a double-click edits the entry of the row clicked rather than the selected one.
        protected bool rowByIndex;
        // Whether the lists are put into the combos as items rather than as their data sources.
        protected bool itemLists;
        private int rows;
        private ClassDisplayStyle style;

        /// <param name="caption">The title of the view's messages.</param>
        /// <param name="nullableDates">Whether the dates are null-able pickers rather than pickers with a check box.</param>
        protected NewPersonsView(string caption, bool nullableDates)
        {
            this.caption = caption;
            birthdatePicker = nullableDates ? new NullableDateTimePicker { Width = 200 } : FormFields.Date(200);
            documentGivenDatePicker = nullableDates ? new NullableDateTimePicker { Width = 200 } : FormFields.Date(200);
            Size = new Size(900, 600);
            FormFields.SexItems(sexComboBox);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { addButton, saveEditedButton, removeButton, saveButton });
            Controls.Add(grid);
            Controls.Add(buttons);
            Controls.Add(form);
        }

        protected void row(string leftCaption, Control left, string rightCaption, Control right)
        {
            int top = rowTop + rowStep * rows++;
            FormFields.Field(form, top, columns[0], leftCaption, columns[1], left);
            FormFields.Field(form, top, columns[2], rightCaption, columns[3], right);
        }

        /// <summary>
        /// The buttons and a double-click on an entry call these, which raise the view's events.
        /// </summary>
        protected void OnClicks(Action add, Action saveEdited, Action save, Action<IList<TItem>> remove, Action<TItem> edit)
        {
            addButton.Click += (sender, e) => add();
            saveEditedButton.Click += (sender, e) => saveEdited();
            saveButton.Click += (sender, e) => save();
            removeButton.Click += (sender, e) => remove(grid.SelectedItems<TItem>());
            grid.CellDoubleClick += (sender, e) =>
                {
                    if (e.RowIndex >= 0)
                        edit(rowByIndex ? (TItem) grid.DataSource[e.RowIndex] : grid.SelectedItem<TItem>());
                };
        }

        protected void Raise<T>(EventHandler<EventArgs<T>> handler, T value)
        {
            if (handler != null) handler(this, new EventArgs<T>(value));
        }

        protected void setList(ComboBox comboBox, System.Collections.IEnumerable list)
        {
            if (!itemLists)
            {
                comboBox.DataSource = list;
                return;
            }
            comboBox.Items.Clear();
            foreach (var item in list) comboBox.Items.Add(item);
            comboBox.DisplayMember = "Text";
        }

        /// <summary>
        /// The key of the chosen dictionary entry, or null.
        /// </summary>
        protected static object key(ComboBox comboBox)
        {
            var item = comboBox.SelectedItem;
            return item == null ? null : item.GetType().GetProperty("Key").GetValue(item, null);
        }

        protected static void select(ComboBox comboBox, object value)
        {
            comboBox.SelectedIndex = -1;
            foreach (var item in comboBox.Items)
            {
                if (Equals(item.GetType().GetProperty("Key").GetValue(item, null), value)) comboBox.SelectedItem = item;
            }
        }

        protected void ShowEntries(BindingList<TItem> entries)
        {
            grid.DataSource = new BODataSource<TItem>(entries, style);
        }

        public CitizenshipType CitizenshipType
        {
            get { return (CitizenshipType) citizenshipComboBox.SelectedItem; }
            set { citizenshipComboBox.SelectedItem = value; }
        }

        public IList<CitizenshipType> CitizenshipTypeList
        {
            set { setList(citizenshipComboBox, value); }
        }

        public string Family
        {
            get { return familyTextBox.Text; }
            set { familyTextBox.Text = value; }
        }

        public new string Name
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string Surname
        {
            get { return surnameTextBox.Text; }
            set { surnameTextBox.Text = value; }
        }

        public DateTime? Birthdate
        {
            get { return getDate(birthdatePicker); }
            set { setDate(birthdatePicker, value); }
        }

        public string Birthplace
        {
            get { return birthplaceTextBox.Text; }
            set { birthplaceTextBox.Text = value; }
        }

        public Sex? Sex
        {
            get { return (Sex?) sexComboBox.SelectedItem; }
            set { sexComboBox.SelectedItem = value; }
        }

        public string DocumentSeria
        {
            get { return documentSeriaTextBox.Text; }
            set { documentSeriaTextBox.Text = value; }
        }

        public string DocumentNumber
        {
            get { return documentNumberTextBox.Text; }
            set { documentNumberTextBox.Text = value; }
        }

        public string DocumentGivenBy
        {
            get { return documentGivenByTextBox.Text; }
            set { documentGivenByTextBox.Text = value; }
        }

        public DateTime? DocumentGivenDate
        {
            get { return getDate(documentGivenDatePicker); }
            set { setDate(documentGivenDatePicker, value); }
        }

        private static DateTime? getDate(DateTimePicker picker)
        {
            var nullable = picker as NullableDateTimePicker;
            return nullable != null ? nullable.Value : FormFields.GetDate(picker);
        }

        private static void setDate(DateTimePicker picker, DateTime? value)
        {
            var nullable = picker as NullableDateTimePicker;
            if (nullable != null)
                nullable.Value = value;
            else
                FormFields.SetDate(picker, value);
        }

        public ClassDisplayStyle Style
        {
            set { style = value; }
        }

        public bool AskForOverwriteData()
        {
            return MessageBox.Show(overwriteQuestion, caption, MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Empties the form's text boxes and dates for the next entry; the lists keep their items.
        /// </summary>
        public virtual void CleanView()
        {
            foreach (Control control in form.Controls)
            {
                if (control is TextBox) control.Text = string.Empty;
            }
            Birthdate = null;
            DocumentGivenDate = null;
        }

        protected void ShowMessage(string text)
        {
            MessageBox.Show(text, caption);
        }
    }
}
