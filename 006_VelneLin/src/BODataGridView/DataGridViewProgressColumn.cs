/*
 * Image column whose cells paint progress bars via DataGridViewProgressCell.
 */
using System.Windows.Forms;

namespace VelneLin.BODataGridView
{
    public class DataGridViewProgressColumn : DataGridViewImageColumn
    {
        public DataGridViewProgressColumn()
        {
            CellTemplate = new DataGridViewProgressCell();
        }
    }
}
