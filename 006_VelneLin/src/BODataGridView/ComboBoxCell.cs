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

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox comboBox = DataGridView.EditingControl as ComboBox;
            if (comboBox != null)
                comboBox.DropDownStyle = DropDownStyle;
        }
    }
}
