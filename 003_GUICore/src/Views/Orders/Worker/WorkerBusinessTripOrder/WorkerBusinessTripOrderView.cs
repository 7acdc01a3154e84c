/*
 * Lays out the business trip order's nine fields in one column and hands them to
 * WorkerBusinessTripOrderViewPresenter, which it creates. The text fields, the reason combo and
 * the reason date re-run validation when they change. The start date, the day count and the end
 * date first raise their own events and then re-run validation. That order lets a listener react
 * to a changed date or length before the check. The workers' list borrows the arbitrary order's
 * list style.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Orders.Worker.WorkerBusinessTripOrder
{
    /// <summary>
    /// The business trip order's data: where, why, when and how long, who pays, and the document it rests on.
    /// </summary>
    public class WorkerBusinessTripOrderView : EditableDocumentView, IWorkerBusinessTripOrderView
    {
        private readonly TextBox destinationTextBox = new TextBox();
        private readonly TextBox purposeTextBox = new TextBox();
        private readonly NullableDateTimePicker startDatePicker = new NullableDateTimePicker();
        /// <summary>
        /// A trip lasts from 1 to 365 days; the Length setter keeps any value inside this range.
        /// </summary>
        private readonly NumericUpDown lengthUpDown = new NumericUpDown { Minimum = 1, Maximum = 365 };
        private readonly NullableDateTimePicker endDatePicker = new NullableDateTimePicker();
        private readonly TextBox whoPaysTextBox = new TextBox();
        private readonly ComboBox reasonComboBox = new ComboBox();
        private readonly TextBox reasonNumberTextBox = new TextBox();
        private readonly NullableDateTimePicker reasonDatePicker = new NullableDateTimePicker();

        public WorkerBusinessTripOrderView()
        {
            // Each field takes a row 26 pixels high: its label at x 3 and its control at x 130,
            // 250 wide and 20 high, placed 3 pixels above the label's top. For example, row 2 (the
            // start date) has its label at y 58 and its picker at y 55.
            var row = 0;
            foreach (var field in new KeyValuePair<string, Control>[]
                {
                    new KeyValuePair<string, Control>("Место назначения", destinationTextBox),
                    new KeyValuePair<string, Control>("Цель", purposeTextBox),
                    new KeyValuePair<string, Control>("С", startDatePicker),
                    new KeyValuePair<string, Control>("Дней", lengthUpDown),
                    new KeyValuePair<string, Control>("По", endDatePicker),
                    new KeyValuePair<string, Control>("За счёт", whoPaysTextBox),
                    new KeyValuePair<string, Control>("Основание", reasonComboBox),
                    new KeyValuePair<string, Control>("Номер", reasonNumberTextBox),
                    new KeyValuePair<string, Control>("Дата", reasonDatePicker),
                })
            {
                Controls.Add(new Label { Text = field.Key, Location = new Point(3, row * 26 + 6), AutoSize = true });
                field.Value.SetBounds(130, row * 26 + 3, 250, 20);
                Controls.Add(field.Value);
                row++;
            }
            // Nine rows give a height of 9 * 26 + 6 = 240 pixels.
            Size = new Size(400, row * 26 + 6);
            Presenter = new WorkerBusinessTripOrderViewPresenter(this);
            errorProvider.BindControl("Destination", destinationTextBox);
            errorProvider.BindControl("StartDate", startDatePicker);
            FormFields.OnChange(FireValidate, destinationTextBox, purposeTextBox, whoPaysTextBox, reasonComboBox, reasonNumberTextBox, reasonDatePicker);
            startDatePicker.ValueChanged += delegate { Fire(StartDateChanged); };
            endDatePicker.ValueChanged += delegate { Fire(EndDateChanged); };
            lengthUpDown.ValueChanged += delegate { Fire(LengthChanged); };
        }

        /// <summary>
        /// Raises the given event, if it has subscribers, before validation, so the check sees
        /// whatever a handler has changed.
        /// </summary>
        private void Fire(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
            FireValidate();
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.WorkersListDisplayStyle; }
        }

        public string Purpose
        {
            get { return purposeTextBox.Text; }
            set { purposeTextBox.Text = value; }
        }

        public string Destination
        {
            get { return destinationTextBox.Text; }
            set { destinationTextBox.Text = value; }
        }

        public int Length
        {
            get { return (int)lengthUpDown.Value; }
            // The value is clamped to the spinner's range before it is set, since NumericUpDown
            // refuses a value outside it: 0 becomes 1 and 400 becomes 365.
            set { lengthUpDown.Value = Math.Max(lengthUpDown.Minimum, Math.Min(lengthUpDown.Maximum, value)); }
        }

        public DateTime? StartDate
        {
            get { return startDatePicker.Value; }
            set { startDatePicker.Value = value; }
        }

        public DateTime? EndDate
        {
            get { return endDatePicker.Value; }
            set { endDatePicker.Value = value; }
        }

        public string WhoPays
        {
            get { return whoPaysTextBox.Text; }
            set { whoPaysTextBox.Text = value; }
        }

        public string Reason
        {
            // The combo's text, not a chosen item, is read and written, so a reason that is not in
            // the list can be typed as well.
            get { return reasonComboBox.Text; }
            set { reasonComboBox.Text = value; }
        }

        public IList<ReasonDocumentType> ReasonDocuments
        {
            set
            {
                reasonComboBox.Items.Clear();
                // Only each document's Text goes into the list, which is why Reason deals in
                // strings.
                foreach (var document in value) reasonComboBox.Items.Add(document.Text);
            }
        }

        public string ReasonNumber
        {
            get { return reasonNumberTextBox.Text; }
            set { reasonNumberTextBox.Text = value; }
        }

        public DateTime? ReasonDate
        {
            get { return reasonDatePicker.Value; }
            set { reasonDatePicker.Value = value; }
        }

        public event EventHandler LengthChanged;

        public event EventHandler StartDateChanged;

        public event EventHandler EndDateChanged;

        protected override void ReadOnlyChanged()
        {
            // Disables every input control and leaves only the labels untouched.
            foreach (Control control in Controls) if (!(control is Label)) control.Enabled = !readOnly;
        }
    }
}
