/*
 * Shows two rows of a date with years, months and days. The first row holds the recorded length
 * and is disabled; the second is edited. Changing the new date, by picking it or through NewDate,
 * raises NewDateChanged before validation runs, so subscribers can write new numbers that
 * validation then sees. Editing the numbers only revalidates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Stazh
{
    /// <summary>
    /// Editor of one kind of the worker's length of service: the length recorded on its date, and
    /// the length on a new date, recounted when the date changes and open to correction.
    /// </summary>
    public class EditStazhView : EditableDocumentView, IEditStazhView
    {
        private readonly DateTimePicker oldDatePicker = date();
        private readonly NumericUpDown oldYear = number();
        private readonly NumericUpDown oldMonth = number();
        private readonly NumericUpDown oldDay = number();
        private readonly DateTimePicker newDatePicker = date();
        private readonly NumericUpDown newYear = number();
        private readonly NumericUpDown newMonth = number();
        private readonly NumericUpDown newDay = number();

        public EditStazhView()
        {
            // The fixed size fits the two rows placed 40 pixels apart by row.
            Size = new Size(580, 110);
            // The recorded row is display-only: disabled before layout and never wired to
            // validation.
            foreach (var control in new Control[] { oldDatePicker, oldYear, oldMonth, oldDay })
                control.Enabled = false;
            row(0, "Записано на дату", oldDatePicker, oldYear, oldMonth, oldDay);
            row(1, "Стаж на дату", newDatePicker, newYear, newMonth, newDay);
            // Only the new length's boxes are tied to validation keys.
            errorProvider.BindControl("StazhYears", newYear);
            errorProvider.BindControl("StazhMonths", newMonth);
            errorProvider.BindControl("StazhDays", newDay);
            newDatePicker.ValueChanged += (sender, e) => raiseNewDateChanged();
            foreach (var box in new[] { newYear, newMonth, newDay })
                box.ValueChanged += (sender, e) => FireValidate();
            Presenter = new EditStazhViewPresenter(this);
        }

        private static DateTimePicker date()
        {
            return new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Width = 130 };
        }

        private static NumericUpDown number()
        {
            // Each unit ranges from -100 to 100. The int setters below pass values straight to the
            // box, which rejects anything outside that range.
            return new NumericUpDown { Width = 60, Minimum = -100, Maximum = 100 };
        }

        private void row(int index, string caption, DateTimePicker picker, params NumericUpDown[] boxes)
        {
            // Row 0 sits at y = 10 and row 1 at y = 50.
            int top = 10 + index * 40;
            Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(5, top + 3) });
            picker.Location = new Point(130, top);
            Controls.Add(picker);
            // Captions are picked by box position, so at most three boxes may be passed.
            string[] units = { "лет", "мес.", "дн." };
            for (int i = 0; i < boxes.Length; i++)
            {
                // Boxes sit 95 pixels apart with their unit label 62 pixels after each box:
                // 270/332, then 365/427, then 460/522.
                boxes[i].Location = new Point(270 + i * 95, top);
                Controls.Add(boxes[i]);
                Controls.Add(new Label { Text = units[i], AutoSize = true, Location = new Point(332 + i * 95, top + 3) });
            }
        }

        private void raiseNewDateChanged()
        {
            // Subscribers run first, and validation then sees whatever numbers they wrote.
            if (NewDateChanged != null) NewDateChanged(this, EventArgs.Empty);
            FireValidate();
        }

        private static DateTime? getDate(DateTimePicker picker)
        {
            // An unchecked picker means no date; a checked one yields its date without the time.
            return picker.Checked ? picker.Value.Date : (DateTime?) null;
        }

        private static void setDate(DateTimePicker picker, DateTime? value)
        {
            // Null only unchecks the picker, which keeps its last value underneath.
            picker.Checked = value != null;
            if (value != null) picker.Value = value.Value;
        }

        public DateTime? OldDate
        {
            get { return getDate(oldDatePicker); }
            set { setDate(oldDatePicker, value); }
        }

        public int OldYear
        {
            get { return (int) oldYear.Value; }
            set { oldYear.Value = value; }
        }

        public int OldMonth
        {
            get { return (int) oldMonth.Value; }
            set { oldMonth.Value = value; }
        }

        public int OldDay
        {
            get { return (int) oldDay.Value; }
            set { oldDay.Value = value; }
        }

        /// <summary>
        /// Setting the date recounts the length, as picking it does.
        /// </summary>
        public DateTime? NewDate
        {
            get { return getDate(newDatePicker); }
            set
            {
                setDate(newDatePicker, value);
                // Raised even when the date is unchanged, so setting the same date still lets
                // subscribers recount.
                raiseNewDateChanged();
            }
        }

        public int NewYear
        {
            get { return (int) newYear.Value; }
            set { newYear.Value = value; }
        }

        public int NewMonth
        {
            get { return (int) newMonth.Value; }
            set { newMonth.Value = value; }
        }

        public int NewDay
        {
            get { return (int) newDay.Value; }
            set { newDay.Value = value; }
        }

        public event EventHandler NewDateChanged;
    }
}
