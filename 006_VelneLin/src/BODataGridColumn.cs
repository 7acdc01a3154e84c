/*
 * A read-only text column for the Windows Forms DataGrid whose editing can be switched off. When
 * IsCheckBox is set, each of the three Edit overloads does nothing, so no text editor opens for
 * the cell. When it is clear, every overload passes straight to the base column.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VelneLin
{
    public class BODataGridColumn : DataGridTextBoxColumn
    {
        private bool isCheckBox;
        public BODataGridColumn()
        {
            // New columns start read-only; a caller must clear ReadOnly to allow text editing.
            ReadOnly = true;
        }
        
        /// <summary>
        /// While true, every Edit overload returns without calling the base, so the cell never gets
        /// a text box. While false, editing behaves as in the base column.
        /// </summary>
        public bool IsCheckBox
        {
            get { return isCheckBox; }
            set { isCheckBox = value; }
        }
        
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly,
                                     string instantText)
        {
            if (!isCheckBox)
            {
                base.Edit(source, rowNum, bounds, readOnly, instantText);
            }
        }

        protected override void Edit(
            CurrencyManager source,
            int rowNum,
            Rectangle bounds,
            bool readOnly,
            string instantText,
            bool cellIsVisible)
        {
            if (!isCheckBox)
            {
                base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            }
        }

        protected override void Edit(
            CurrencyManager source,
            int rowNum,
            Rectangle bounds,
            bool readOnly)
        {
            if (!isCheckBox)
            {
                base.Edit(source, rowNum, bounds, readOnly);
            }
        }

    }
}
