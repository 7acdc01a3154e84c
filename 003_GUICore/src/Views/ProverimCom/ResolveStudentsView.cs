/*
 * Shows conflicting students in a read-only grid and lets the user settle each one from a menu on
 * the last column. A click or right click hit-tests the mouse position, and only a cell of that
 * column yields a bound student. For that student the menu is rebuilt with an ignore toggle and
 * the candidate variants, grouped by class. Picking an item raises IgnoreStudent or AssignSolution
 * with the student and variant, for the presenter created in the constructor to handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;

namespace GUI.Core.Views.ProverimCom
{
    public class ResolveStudentsView : ImportProverimComSubView, IResolveStudentsView
    {
        private IContainer components;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewButtonColumn Column3;

        public ResolveStudentsView()
        {
            InitializeComponent();
            // With auto-generation off, only the four designer columns appear, bound through their
            // DataPropertyName.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView.MultiSelect = false;

            // The menu is attached to Column3 only, and its Opening handler cancels it away from a
            // student cell.
            Column3.ContextMenuStrip = new ContextMenuStrip();
            Column3.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            dataGridView.CellClick += dataGridView_CellClick;
            Presenter = new ResolveStudentsViewPresenter(this);
        }

        public event System.Action<ConflictingStudent> IgnoreStudent;

        public event System.Action<ConflictingStudent, StudentVariant> AssignSolution;

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowMenu(true);
        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = ShowMenu(false);
        }

        /// <summary>
        /// Builds the menu for the student under the mouse and returns the value used as the
        /// Opening Cancel flag: false when a student was found, true otherwise. With show set it
        /// also opens the menu at the mouse, since a left click does not open it itself.
        /// </summary>
        private bool ShowMenu(bool show)
        {
            var student = GetObject<ConflictingStudent>();
            if (student != null)
            {
                foreach (ToolStripItem item in Column3.ContextMenuStrip.Items)
                {
                    item.Click -= item_Click;
                }
                Column3.ContextMenuStrip.Items.Clear();

                var ignore = student.Ignore ? "Отменить игнорирование" : "Игнорировать";

                Column3.ContextMenuStrip.Items.Add(new ToolStripMenuItem(ignore, null, ignoreItem_Click) { Tag = student });
                // Variants are grouped by class type text plus class letter; a variant without a
                // class type is grouped by its letter alone.
                var dictionary = student.Variants.GroupBy(t => string.Format("{0}{1}", t.ClassType.HasValue ? t.ClassType.Value.GetText() : string.Empty, t.SchoolClassLetter))
                                                 .ToDictionary(t => t.Key, t => t.ToList());
                if (dictionary.Count != 0)
                {
                    Column3.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                    foreach (var k in dictionary.OrderBy(t => t.Key))
                    {
                        var submenu = new ToolStripMenuItem { Text = k.Key };
                        foreach (var d in k.Value.OrderBy(t => t.StudentText))
                        {
                            var item = new ToolStripMenuItem(d.ToString());
                            item.Click += item_Click;
                            // Each item carries its student and variant pair, so item_Click needs
                            // no grid lookup.
                            item.Tag = new KeyValuePair<ConflictingStudent, StudentVariant>(student, d);
                            submenu.DropDownItems.Add(item);
                        }
                        Column3.ContextMenuStrip.Items.Add(submenu);
                    }
                }
                if (show)
                {
                    Column3.ContextMenuStrip.Show(dataGridView, dataGridView.PointToClient(Control.MousePosition));
                }
                return false;
            }
            return true;
        }

        private void ignoreItem_Click(object sender, EventArgs e)
        {
            if (IgnoreStudent != null)
            {
                var ConflictingStudent = (ConflictingStudent)(sender as ToolStripMenuItem).Tag;
                if (ConflictingStudent != null)
                {
                    IgnoreStudent(ConflictingStudent);
                }
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
            if (AssignSolution != null)
            {
                var kvp = (KeyValuePair<ConflictingStudent, StudentVariant>)(sender as ToolStripMenuItem).Tag;
                AssignSolution(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Reads the row under the current mouse position, not the selected cell. It returns null
        /// outside a cell of column index 3, which is Column3 given the AddRange order in
        /// InitializeComponent.
        /// </summary>
        private T GetObject<T>()
            where T : class
        {
            T item = null;

            Point position = dataGridView.PointToClient(Control.MousePosition);

            DataGridView.HitTestInfo info = dataGridView.HitTest(position.X, position.Y);
            if (info.Type == DataGridViewHitTestType.Cell && info.ColumnIndex == 3)
            {
                DataGridViewRow row = dataGridView.Rows[info.RowIndex];

                item = (T)row.DataBoundItem;
            }
            return item;
        }

        #region IResolveStudentsView implementation

        public IList<ConflictingStudent> Conflicts 
        {
            set { dataGridView.DataSource = value; }
        }

        /// <summary>
        /// After a solution changes, column 3 is resized to fit its new text.
        /// </summary>
        public void InvalidateGrid()
        {
            dataGridView.Invalidate();
            dataGridView.AutoResizeColumn(3);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order here fixes the indexes that GetObject and InvalidateGrid rely on: Column4,
        /// Column1, Column2, then the button column Column3 at index 3.
        /// </summary>
        private void InitializeComponent()
        {
            dataGridView = new DataGridView();
            Column4 = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewButtonColumn();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)dataGridView).BeginInit();
            SuspendLayout();

            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { Column4, Column1, Column2, Column3 });
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.Location = new Point(0, 0);
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.Size = new Size(714, 411);
            dataGridView.TabIndex = 0;

            Column4.DataPropertyName = "ClassText";
            Column4.HeaderText = "Класс";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;

            Column1.DataPropertyName = "StudentOnlyText";
            Column1.HeaderText = "Ученик";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;

            Column2.DataPropertyName = "Conflict";
            Column2.HeaderText = "Конфликт";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;

            Column3.DataPropertyName = "SolutionText";
            Column3.HeaderText = "Соответствует";
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            Column3.Resizable = DataGridViewTriState.True;
            Column3.SortMode = DataGridViewColumnSortMode.Automatic;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dataGridView);
            Name = "ResolveStudentsView";
            Size = new Size(714, 411);
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)dataGridView).EndInit();
            ResumeLayout(false);
        }
    }
}
