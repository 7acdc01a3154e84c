/*
 * Generic view for a calculated report over items of type T. The presenter writes the data source,
 * legend and log, and reads the grid's selected cells. It reacts to the log request and to
 * per-item context-menu requests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VelneLin.Generic;

namespace GUI.Core.Views.Reports
{
    public interface ICalculatedReportView<T>
    {
        BODataSource<T> DataSource { set; }
        DataGridViewSelectedCellCollection SelectedCells { get; }
        IList<KeyValuePair<string, Color>> Legend { set; }
        string Log { set; }
        event System.Action ShowLog;
        event System.Action<T, DataGridViewCellContextMenuStripNeededEventArgs> CellContextMenuStripNeeded;

        DialogResult Ask(string message, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton);

        /// <summary>
        /// Takes an Action delegate; when and on which thread it runs is left to the implementing
        /// view.
        /// </summary>
        void Invoke(System.Action action);
    }
}
