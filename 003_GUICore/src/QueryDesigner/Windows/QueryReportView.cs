/*
 * Shows a query's result rows in a read-only grid under a toolbar with a stop and an export
 * button. The buttons only raise Abort and Export, and the presenter does the work and sets their
 * text, icon and enabled state through write-only properties. The view also asks for the export
 * file name and hands over the grid's rows as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.QueryDesigner.Windows
{
    /// <summary>
    /// The result of a query run: its rows, a button that stops the run and one that exports the rows.
    /// </summary>
    public class QueryReportView : DocumentViewBase, IQueryReportView
    {
        /// <summary>
        /// Starts disabled and without text; the presenter supplies both.
        /// </summary>
        private readonly ToolStripButton abortButton = new ToolStripButton { Enabled = false };
        private readonly ToolStripButton exportButton = new ToolStripButton("Экспорт") { Enabled = false, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
        };

        public QueryReportView()
        {
            Size = new Size(600, 400);
            // A click with no subscriber does nothing.
            abortButton.Click += (sender, e) => { if (Abort != null) Abort(); };
            exportButton.Click += (sender, e) => { if (Export != null) Export(); };
            Controls.Add(grid);
            var toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] {abortButton, exportButton});
            // Added after the grid, so the tool strip docks at the top first and the filled grid
            // takes the space that remains.
            Controls.Add(toolStrip);
            Presenter = new QueryReportViewPresenter(this);
        }

        public string AbortButtonText
        {
            set { abortButton.Text = value; }
        }

        public bool EnableAbortButton
        {
            set { abortButton.Enabled = value; }
        }

        public bool EnableExportButton
        {
            set { exportButton.Enabled = value; }
        }

        public Bitmap ExportButtonIcon
        {
            set { exportButton.Image = value; }
        }

        public DataTable Data
        {
            set
            {
                grid.DataSource = value;
                // AllCells sizes each column to its header and every value, so it reads every row
                // of the result.
                grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        public event Action Abort;
        public event Action Export;

        public string AskFilenameForExport()
        {
            using (var dialog = new SaveFileDialog { Filter = "Файл CSV|*.csv", DefaultExt = "csv" })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        public IEnumerable<string[]> GetDataForExport()
        {
            // The first row holds the column headers, then comes each grid row with its cells as
            // text, null values as empty strings; rows are read from the grid only as the caller
            // enumerates.
            yield return grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
            foreach (DataGridViewRow row in grid.Rows)
                yield return row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
        }
    }
}
