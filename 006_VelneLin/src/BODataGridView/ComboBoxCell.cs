using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelneLin.BODataGridView
{
    /// <summary>
    /// Combo box cell whose editor takes the column's drop-down style, so a DropDown column lets
    /// the user type as well as pick.
    /// </summary>
    public class ComboBoxCell : DataGridViewComboBoxCell
    {
        public ComboBoxCell()
            : this(ComboBoxStyle.DropDownList)
        {
        }

        public ComboBoxCell(ComboBoxStyle dropDownStyle)
        {
            DropDownStyle = dropDownStyle;
        }

        public ComboBoxStyle DropDownStyle { get; set; }

        public override object Clone()
        {
            ComboBoxCell cell = (ComboBoxCell) base.Clone();
            cell.DropDownStyle = DropDownStyle;
            return cell;
        }

        /// <summary>
        /// The value is the value member of the item shown with the chosen text, or without a value or
        /// display member the item itself (Mono hands the text on instead).
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                                                   TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            var items = DataSource as IEnumerable;
            if (items != null)
                foreach (object item in items)
                    if (Equals(Convert.ToString(Member(item, DisplayMember)), formattedValue))
                        return Member(item, ValueMember);
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        /// <summary>
        /// Shows the display member of the item whose value member is the value (Mono shows the value).
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                                    TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter,
                                                    DataGridViewDataErrorContexts context)
        {
            var items = DataSource as IEnumerable;
            if (items != null && value != null && !string.IsNullOrEmpty(ValueMember))
                foreach (object item in items)
                    if (Equals(Member(item, ValueMember), value))
                        return Convert.ToString(Member(item, DisplayMember));
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        private static object Member(object item, string member)
        {
            return string.IsNullOrEmpty(member) ? item : TypeDescriptor.GetProperties(item)[member].GetValue(item);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox comboBox = DataGridView.EditingControl as ComboBox;
            if (comboBox != null)
                comboBox.DropDownStyle = DropDownStyle;
        }
    }
}
