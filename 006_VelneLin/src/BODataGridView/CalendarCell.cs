/*
 * Edits nullable DateTime values through CalendarEditingControl. The date format configured for
 * the column in the bound IBODataSource picks both the cell's display format and the editor's
 * layout.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace VelneLin.BODataGridView
{
    public class CalendarCell : DataGridViewTextBoxCell
    {
        private DateTimeFormat dateTimeFormat;

        public CalendarCell()
            : base()
        {
        }

        /// <summary>
        /// DataGridView.DataSource must be an IBODataSource, because the direct cast throws
        /// otherwise. DateTime mode builds its custom pattern from the current culture, so en-US
        /// gives "M/d/yyyy h:mm tt". Custom matches no case, so the editor keeps its previous
        /// format. A null Value stays null, and a non-DateTime value fails the cast.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            IBODataSource source = (IBODataSource)DataGridView.DataSource;
            DateTimeFormat = source.DisplayStyle[ColumnIndex].DateFormat;
            CalendarEditingControl es = (CalendarEditingControl)DataGridView.EditingControl;
            switch (dateTimeFormat)
            {
                case DateTimeFormat.Date:
                    es.Format = DateTimePickerFormat.Short;
                    es.ShowUpDown = false;
                    break;
                case DateTimeFormat.Time:
                    es.Format = DateTimePickerFormat.Time;
                    es.ShowUpDown = true;
                    break;
                case DateTimeFormat.DateTime:
                    es.Format = DateTimePickerFormat.Custom;
                    es.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                    es.ShowUpDown = false;
                    break;
            }
            es.Value = (DateTime?)Value;
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime?); }
        }

        /// <summary>
        /// New rows start at the current local time.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Setting the value also sets the cell's display format; Custom leaves Style.Format
        /// unchanged.
        /// </summary>
        public DateTimeFormat DateTimeFormat
        {
            get { return dateTimeFormat; }
            set
            {
                dateTimeFormat = value;
                switch (value)
                {
                    case DateTimeFormat.Date:
                        // Standard .NET specifiers: "d" short date, "t" short time, "g" short date and short time.
                        Style.Format = "d";
                        break;
                    case DateTimeFormat.Time:
                        Style.Format = "t";
                        break;
                    case DateTimeFormat.DateTime:
                        Style.Format = "g";
                        break;
                }
            }
        }

    }
}
