/*
 * A combo-box column for a DataGridView whose settings are kept only on its ComboBoxCell template.
 * The constructor builds that template, and every property reads or writes it.
 */
using System;
using System.Windows.Forms;

namespace VelneLin.BODataGridView
{
    public class ComboBoxColumn : DataGridViewColumn
    {
        /// <summary>
        /// The drop-down style is fixed in the template at construction, and the DropDownStyle
        /// property below can change it later.
        /// </summary>
        public ComboBoxColumn(ComboBoxStyle dropDownStyle):base(new ComboBoxCell(dropDownStyle)) 
        {
        }
        
        public ComboBoxStyle DropDownStyle 
        {
            get 
            {
            return this.template.DropDownStyle;
            }
            set
            {
                this.template.DropDownStyle = value;
            }
        }
        
    
        /// <summary>
        /// This cast needs CellTemplate to still hold a ComboBoxCell. If another cell type has been
        /// assigned, every property here throws InvalidCastException.
        /// </summary>
        private ComboBoxCell template { get { return (ComboBoxCell)this.CellTemplate; } }
        
        /// <summary>
        /// These accessors change only the template. This code never updates cells that are already
        /// in the grid.
        /// </summary>
        public DataGridViewComboBoxCell.ObjectCollection Items 
        {
            get
            {
                return template.Items;
            }
        }
        
        public DataGridViewComboBoxDisplayStyle DisplayStyle
        {
            get { return template.DisplayStyle; }
            set { template.DisplayStyle = value; }
        }
        
        public String ValueMember
        {
            get { return template.ValueMember; }
            set { template.ValueMember = value; }
        }
        
        public object DataSource
        {
            get { return template.DataSource; }
            set { template.DataSource = value; }
        }
        
        public String DisplayMember
        {
            get { return template.DisplayMember; }
            set { template.DisplayMember = value; }
        }
    }
}
