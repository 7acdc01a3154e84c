/*
 * Shows calculated reports of type T in a read-only grid, with a colour legend above it and a log
 * box with a log button below. The presenter created at the end of the constructor supplies the
 * rows, the legend and the last log through setters. It listens to ShowLog and to
 * CellContextMenuStripNeeded, which hands over the clicked row's report object so that a menu can
 * be built for that cell. Invoke runs a delegate on the control's thread through Control.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Reports;
using GUI.Core.Documents;
using VelneLin.Generic;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// The regions' report states: a grid (a row a region, a column a report), the colour legend,
    /// the last job's log and a button to the whole log.
    /// </summary>
    public class CalculatedReportView<T> : DocumentViewBase, ICalculatedReportView<T>
        where T : DtoCalculatedReportsBase, new()
    {
        private readonly VelneLin.BODataGridView.BODataGridView grid = new VelneLin.BODataGridView.BODataGridView { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly FlowLayoutPanel legend = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly TextBox logTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public CalculatedReportView()
        {
            Size = new Size(800, 500);
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 80 };
            var logButton = new Button { Text = "Лог генерации", Dock = DockStyle.Right, Width = 120 };
            logButton.Click += (sender, e) => { if (ShowLog != null) ShowLog(); };
            // Docking is laid out from the last added control back, so the button takes the right
            // edge first and the log box fills the rest of the panel.
            bottom.Controls.Add(logTextBox);
            bottom.Controls.Add(logButton);
            // Mono's grid raises no CellContextMenuStripNeeded, so a right click asks for the cell's menu.
            grid.CellMouseDown += gridCellMouseDown;
            // For the same reason, the bottom panel and the legend take their edges first, and the
            // grid fills what remains.
            Controls.Add(grid);
            Controls.Add(legend);
            Controls.Add(bottom);
            Presenter = new CalculatedReportViewPresenter<T>(this);
        }

        private void gridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right press on a data cell asks for a menu, and only when rows are bound and
            // someone listens; header presses have index -1.
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0 || grid.DataSource == null || CellContextMenuStripNeeded == null) return;
            var cell = grid[e.ColumnIndex, e.RowIndex];
            // Making the cell current, unless it is already selected, puts the target of the menu
            // into SelectedCells and keeps a multi-cell selection when the press lands inside it.
            if (!cell.Selected) grid.CurrentCell = cell;
            var args = new DataGridViewCellContextMenuStripNeededEventArgs(e.ColumnIndex, e.RowIndex);
            // The listener gets the row's report object and may set args.ContextMenuStrip; left
            // null, no menu opens.
            CellContextMenuStripNeeded((T) grid.DataSource[e.RowIndex], args);
            // The menu opens at the mouse position, converted to the grid's coordinates.
            if (args.ContextMenuStrip != null) args.ContextMenuStrip.Show(grid, grid.PointToClient(Cursor.Position));
        }

        public BODataSource<T> DataSource
        {
            set
            {
                grid.DataSource = value;
                // The columns are sized to their content each time a new data source is bound.
                grid.AutoResizeColumns();
            }
        }

        public DataGridViewSelectedCellCollection SelectedCells
        {
            get { return grid.SelectedCells; }
        }

        public IList<KeyValuePair<string, Color>> Legend
        {
            set
            {
                // Each entry becomes one label painted in its colour, and the labels replace the
                // previous legend.
                legend.Controls.Clear();
                foreach (var pair in value)
                {
                    legend.Controls.Add(new Label { Text = pair.Key, BackColor = pair.Value, AutoSize = true, Padding = new Padding(3) });
                }
            }
        }

        public string Log
        {
            set { logTextBox.Text = value; }
        }

        public event Action ShowLog;
        public event Action<T, DataGridViewCellContextMenuStripNeededEventArgs> CellContextMenuStripNeeded;

        public DialogResult Ask(string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(message, "КИАСУО", buttons, icon, defaultButton);
        }

        public void Invoke(Action action)
        {
            base.Invoke(action);
        }
    }
}
