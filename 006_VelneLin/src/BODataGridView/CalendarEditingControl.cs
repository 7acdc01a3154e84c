/*
 * Lets a DataGridView edit dates in a picker whose value may be empty. The grid reads the cell
 * text through EditingControlFormattedValue and writes text back through its setter, which parses
 * the text into a date or clears it. Each value change sets the changed flag and marks the current
 * cell dirty, so the grid commits the edit.
 */
using System;
using System.Windows.Forms;
using VelneLin.NullableControls.Windows;

namespace VelneLin.BODataGridView
{
    /// <summary>
    /// The date picker CalendarCell edits with. An empty date stays null.
    /// </summary>
    public class CalendarEditingControl : NullableDateTimePicker, IDataGridViewEditingControl
    {
        private bool valueChanged;

        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            set
            {
                string text = value as string;
                // A value that is not a string gives null through the as cast and clears the date,
                // like empty text. Other text goes through DateTime.Parse under the current
                // culture, which throws on text it cannot read.
                Value = string.IsNullOrEmpty(text) ? (DateTime?) null : DateTime.Parse(text);
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The context argument is not used. ToString uses the current culture, the same
            // culture Parse reads in the setter.
            return Value.HasValue ? Value.Value.ToString() : string.Empty;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops modifier bits, so Shift+Left still matches Left.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                case Keys.Delete:
                case Keys.Back:
                    return true;
                default:
                    // Other keys stay with the picker unless the grid asks for them.
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursor; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Tells the grid that the cell has changed, so the new date is committed.
            valueChanged = true;
            // The grid is null until it sets this property, so a change before then only sets the
            // flag.
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
