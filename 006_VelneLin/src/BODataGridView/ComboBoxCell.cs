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
        /// Without a value or display member the value is the item itself: the one shown with the
        /// chosen text (Mono hands the text on instead).
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                                                   TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            var items = DataSource as IEnumerable;
            if (string.IsNullOrEmpty(ValueMember) && string.IsNullOrEmpty(DisplayMember) && items != null)
                foreach (object item in items)
                    if (Equals(Convert.ToString(item), formattedValue))
                        return item;
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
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
