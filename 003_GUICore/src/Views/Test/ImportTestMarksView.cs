/*
 * Takes pasted marks text, lets the user give each grid column a type from a header context menu,
 * and starts the import, while the ImportTestMarksViewPresenter made in the constructor parses,
 * checks and imports. The view reports just three things: pasted text, a type chosen for a column
 * index, and the import click. The presenter answers by setting Data, Instruction, ColumnTypes,
 * Errors and AllowImport. After each type choice every header is reread from the DataTable's
 * column names, so a name the handler gives a table column shows in the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.DTO.Test;
using GUI.Core.Documents;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// Pasted marks in a grid (Ctrl+V or Shift+Insert); a right click on a column's header gives
    /// it its type. Import is possible once every type names a column; rows the import refuses
    /// show why.
    /// </summary>
    public class ImportTestMarksView : DocumentViewBase, IImportTestMarksView
    {
        /// <summary>
        /// Fixed positions and sizes: the view is laid out by hand, not docked.
        /// </summary>
        private readonly Label instructionLabel = new Label {Location = new Point(10, 10), Size = new Size(680, 35)};
        private readonly DataGridView grid = new DataGridView
        {
            AllowUserToAddRows = false, Location = new Point(10, 50), Size = new Size(680, 350),
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
        };
        private readonly Button importButton = new Button {Text = "Импорт", Location = new Point(600, 410), Width = 90};
        /// <summary>
        /// Its items are rebuilt from ColumnTypes, and each item's Text is the type handed on.
        /// </summary>
        private readonly ContextMenuStrip columnTypesMenu = new ContextMenuStrip();
        /// <summary>
        /// Index of the column whose header was last right-clicked; ColumnTypeChosen reads it, so
        /// it is set before the menu opens.
        /// </summary>
        private int menuColumn;

        public ImportTestMarksView()
        {
            Size = new Size(700, 445);
            Controls.AddRange(new Control[] {instructionLabel, grid, importButton});
            importButton.Click += delegate { if (StartImport != null) StartImport(); };
            grid.ColumnHeaderMouseClick += (sender, e) =>
                {
                    // Left clicks do nothing here, and sorting is turned off in Data.
                    if (e.Button != MouseButtons.Right) return;
                    menuColumn = e.ColumnIndex;
                    // The cursor's screen position is turned into grid coordinates so that the
                    // menu opens under the pointer.
                    columnTypesMenu.Show(grid, grid.PointToClient(Cursor.Position));
                };
            Presenter = new ImportTestMarksViewPresenter(this);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Paste is taken over only while no cell is being edited; during an edit the keys go
            // on to the cell's text box and paste into it.
            if ((keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert)) && !grid.IsCurrentCellInEditMode)
            {
                if (TextInserted != null && Clipboard.ContainsText()) TextInserted(Clipboard.GetText());
                // The key is consumed even when there is no text or no subscriber, so the grid
                // does not handle the paste itself.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The type of the column of the last right click.
        /// </summary>
        private void ColumnTypeChosen(object sender, EventArgs e)
        {
            // Column i's header takes the name of table column i, so this relies on the grid being
            // bound to a DataTable with its columns in the same order.
            if (ColumnTypeChanged != null) ColumnTypeChanged(menuColumn, ((ToolStripItem)sender).Text);
            var table = (DataTable)grid.DataSource;
            foreach (DataGridViewColumn column in grid.Columns)
                column.HeaderText = table.Columns[column.Index].ColumnName;
        }

        public string Instruction
        {
            set { instructionLabel.Text = value; }
        }

        public IList<string> ColumnTypes
        {
            set
            {
                // Old items go first; each new type gets the same handler.
                columnTypesMenu.Items.Clear();
                foreach (var type in value)
                    columnTypesMenu.Items.Add(type, null, ColumnTypeChosen);
            }
        }

        public DataTable Data
        {
            set
            {
                // No column sorts on a header click, so the rows keep the table's order.
                grid.DataSource = value;
                foreach (DataGridViewColumn column in grid.Columns)
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// A row's family name shows the message of the refused mark with that name.
        /// </summary>
        public IDictionary<XmlTestMark, string> Errors
        {
            set
            {
                // Each row is matched by family, name and surname strings. With no match,
                // FirstOrDefault gives the default pair with a null Value, so the cell text
                // becomes empty and an earlier error is cleared.
                foreach (DataGridViewRow row in grid.Rows)
                {
                    var data = ((DataRowView)row.DataBoundItem).Row;
                    var error = value.FirstOrDefault(e => e.Key.Family == data[ImportMarksColumnNames.Family].ToString()
                                                          && e.Key.Name == data[ImportMarksColumnNames.Name].ToString()
                                                          && e.Key.Surname == data[ImportMarksColumnNames.Surname].ToString());
                    // The message goes on the row's family cell.
                    row.Cells[data.Table.Columns[ImportMarksColumnNames.Family].Ordinal].ErrorText = error.Value ?? string.Empty;
                }
            }
        }

        public bool AllowImport
        {
            set { importButton.Enabled = value; }
        }

        public event Action StartImport;
        public event Action<string> TextInserted;
        public event Action<int, string> ColumnTypeChanged;
    }
}
