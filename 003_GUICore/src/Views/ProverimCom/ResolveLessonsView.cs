/*
 * A WinForms control for resolving lesson conflicts. The left grid lists conflicting students, and
 * the right grid lists lessons. Clicking a student row raises StudentSelected, and the lesson list
 * arrives through the Lessons setter. Clicking or right-clicking the solution column builds a
 * context menu from the selected student and the lesson under the mouse: one item toggles
 * ignoring, and the others pick one of the lesson's variants, raising IgnoreLesson or
 * AssignSolution. Clicking the apply-to-all column asks for confirmation before raising
 * ApplyToAllSelected. InvalidateGrids re-sorts and repaints after changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.ProverimCom;

namespace GUI.Core.Views.ProverimCom
{
    public class ResolveLessonsView : ImportProverimComSubView, IResolveLessonsView
    {
        /// <summary>
        /// Raised from the ignore menu item with the student and lesson stored in the item's Tag
        /// when the menu was built, not the current selection.
        /// </summary>
        public event Action<ConflictingStudent, ConflictingLesson> IgnoreLesson;
        public event Action<LessonSolution> AssignSolution;
        public event Action<ConflictingStudent> StudentSelected;
        /// <summary>
        /// Raised only after the user confirms, and only for a lesson that has a Solution and is
        /// not yet ApplyToAll.
        /// </summary>
        public event Action<ConflictingStudent, ConflictingLesson> ApplyToAllSelected;
        
        /// <summary>
        /// Write-only. InvalidateGrids casts DataSource back to IList&lt;ConflictingStudent&gt;, so
        /// a value of another list type there would fail the cast.
        /// </summary>
        public IList<ConflictingStudent> Students
        {
            set { studentsDataGridView.DataSource = value; }
        }

        public IList<ConflictingLesson> Lessons
        {
            set { lessonsDataGridView.DataSource = value; }
        }
        
        /// <summary>
        /// AutoGenerateColumns is off, so only the designer columns show, bound by
        /// DataPropertyName. Students use full-row single selection because the handlers read
        /// SelectedRows[0].
        /// </summary>
        public ResolveLessonsView()
        {
            InitializeComponent();
            studentsDataGridView.AutoGenerateColumns = false;
            studentsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            studentsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            studentsDataGridView.MultiSelect = false;

            lessonsDataGridView.AutoGenerateColumns = false;
            lessonsDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            lessonsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            lessonsDataGridView.MultiSelect = false;

            // The menu starts empty and is rebuilt by ShowMenu each time it opens. The presenter
            // is created last, after both grids are configured.
            Column4.ContextMenuStrip = new ContextMenuStrip();
            Column4.ContextMenuStrip.Opening += lessonContextMenuStrip_Opening;
            this.Presenter = new ResolveLessonsViewPresenter(this);
        }

        private void lessonContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // ShowMenu returns true when there is nothing to offer, which cancels the opening
            // menu.
            e.Cancel = ShowMenu(false);
        }

        private void lessonsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header row.
            if (e.RowIndex == -1)
                return;

            // By designer order, column 2 is the solution button column and column 3 is the
            // apply-to-all button column.
            if (e.ColumnIndex == 2)
            {
                this.ShowMenu(true);
                return;
            }

            if (e.ColumnIndex == 3 && this.ApplyToAllSelected != null && studentsDataGridView.SelectedRows.Count > 0)
            {
                var student = ((ConflictingStudent)studentsDataGridView.SelectedRows[0].DataBoundItem);
                var lesson = (ConflictingLesson)lessonsDataGridView.Rows[e.RowIndex].DataBoundItem;
                if (lesson.Solution == null)
                {
                    return;
                }

                if (lesson.ApplyToAll)
                {
                    return;
                }

                if (MessageBox.Show("Применить выбранное занятие ко всем ученикам с неразрешенными конфликтами с такими же данными ?", "КИАСУО", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    this.ApplyToAllSelected(student, lesson);
                }
            }
        }

        /// <summary>
        /// Returns true when no student row is selected or the mouse is not over a solution cell.
        /// Otherwise it rebuilds the menu items and returns false. The lesson comes from a hit test
        /// at the mouse position rather than from event arguments, so it works for both left click
        /// and right click.
        /// </summary>
        private bool ShowMenu(bool show)
        {
            var selectedStudent = studentsDataGridView.SelectedRows.Count > 0
                                      ? (ConflictingStudent) studentsDataGridView.SelectedRows[0].DataBoundItem
                                      : null;
            var cellObject = GetObject<ConflictingLesson>(lessonsDataGridView);
            if (selectedStudent == null || cellObject == null)
            {
                return true;
            }

            // Old items are unhooked from item_Click before being cleared.
            foreach (ToolStripItem mi in Column4.ContextMenuStrip.Items)
            {
                mi.Click -= item_Click;
            }
            Column4.ContextMenuStrip.Items.Clear();
            // The label reflects the current Ignore flag, but both labels raise the same
            // IgnoreLesson event.
            var text = cellObject.Ignore ? "Отменить игнорирование" : "Игнорировать";
            Column4.ContextMenuStrip.Items.Add(new ToolStripMenuItem(text, null, ignoreItem_Click)
                                                   {Tag = new KeyValuePair<ConflictingStudent, ConflictingLesson>(selectedStudent, cellObject)});

            // Variant items are sorted by Subject. Each Tag carries a LessonSolution for
            // item_Click to raise.
            if (cellObject.Variants.Any())
            {
                Column4.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                foreach (var lessonVariant in cellObject.Variants.OrderBy(t => t.Subject))
                {
                    var menuItem = new ToolStripMenuItem(lessonVariant.ToString());
                    menuItem.Click += item_Click;
                    menuItem.Tag = new LessonSolution()
                        {
                            Student = selectedStudent,
                            Lesson = cellObject,
                            Solution = lessonVariant
                        };
                    Column4.ContextMenuStrip.Items.Add(menuItem);
                }
            }

            // From the Opening handler, show is false because the menu is already opening. From a
            // cell click, it is shown at the mouse position.
            if (show)
            {
                Column4.ContextMenuStrip.Show(lessonsDataGridView, lessonsDataGridView.PointToClient(Control.MousePosition));
            }

            return false;
        }

        private void ignoreItem_Click(object sender, EventArgs e)
        {
            if (this.IgnoreLesson != null)
            {
                var item = (KeyValuePair<ConflictingStudent, ConflictingLesson>)((ToolStripMenuItem) sender).Tag;
                this.IgnoreLesson(item.Key, item.Value);
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
            if (this.AssignSolution != null)
            {
                var item = (LessonSolution) ((ToolStripMenuItem) sender).Tag;
                this.AssignSolution(item);
            }
        }

        /// <summary>
        /// Returns null unless the mouse is over a data cell in column 2. For example,
        /// right-clicking the Subject column gives null, and the menu is cancelled.
        /// </summary>
        private static T GetObject<T>(DataGridView dataGridView) where T : class
        {
            T cellObject = default(T);
            var p = dataGridView.PointToClient(Control.MousePosition);
            var hitTest = dataGridView.HitTest(p.X, p.Y);
            if (hitTest.Type == DataGridViewHitTestType.Cell && hitTest.ColumnIndex == 2)
            {
                DataGridViewRow dr = dataGridView.Rows[hitTest.RowIndex];
                cellObject = (T)dr.DataBoundItem;
            }
            return cellObject;
        }
        
        /// <summary>
        /// Header clicks are ignored. Any other cell of a row raises StudentSelected with that
        /// row's bound student.
        /// </summary>
        private void studentsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            if (this.StudentSelected != null)
            {
                this.StudentSelected((ConflictingStudent)studentsDataGridView.Rows[e.RowIndex].DataBoundItem);
            }
        }

        /// <summary>
        /// When a student is selected, the list is rebound sorted by LessonConflicts descending,
        /// then ClassText, then StudentOnlyText. For example, conflict counts 3, 0, 5 become 5, 3,
        /// 0. Rebinding loses the selection, so it is restored by reference equality.
        /// </summary>
        public void InvalidateGrids()
        {
            if (studentsDataGridView.SelectedRows.Count > 0)
            {
                var selectedStudent = studentsDataGridView.SelectedRows[0].DataBoundItem;
                studentsDataGridView.DataSource =  ((IList<ConflictingStudent>)studentsDataGridView.DataSource)
                    .OrderByDescending(t => t.LessonConflicts).ThenBy(t => t.ClassText).ThenBy(t => t.StudentOnlyText).ToList();

                foreach (DataGridViewRow row in studentsDataGridView.Rows)
                {
                    if (row.DataBoundItem == selectedStudent)
                    {
                        row.Selected = true;
                        break;
                    }
                }
            } else
            {
                // With no selection, the rows are only repainted, not re-sorted.
                studentsDataGridView.Invalidate();
            }

            lessonsDataGridView.Invalidate();

            // The solution and apply-to-all texts may change length after an assignment, so these
            // two columns are re-fitted.
            lessonsDataGridView.AutoResizeColumn(2);
            lessonsDataGridView.AutoResizeColumn(3);
        }

        /// <summary>
        /// Disposes the designer container only for explicit disposal, then defers to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.studentsDataGridView = new System.Windows.Forms.DataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lessonsDataGridView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.studentsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lessonsDataGridView)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // studentsDataGridView
            // 
            this.studentsDataGridView.AllowUserToAddRows = false;
            this.studentsDataGridView.AllowUserToDeleteRows = false;
            this.studentsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.studentsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.Column1,
            this.Column6});
            this.studentsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.studentsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.studentsDataGridView.Name = "studentsDataGridView";
            this.studentsDataGridView.ReadOnly = true;
            this.studentsDataGridView.Size = new System.Drawing.Size(291, 576);
            this.studentsDataGridView.TabIndex = 0;
            this.studentsDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.studentsDataGridView_CellClick);
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "ClassText";
            this.Column7.HeaderText = "Класс";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "StudentOnlyText";
            this.Column1.HeaderText = "Ученик";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "LessonConflicts";
            this.Column6.HeaderText = "Конфликты";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // lessonsDataGridView
            // 
            this.lessonsDataGridView.AllowUserToAddRows = false;
            this.lessonsDataGridView.AllowUserToDeleteRows = false;
            this.lessonsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lessonsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.lessonsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lessonsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.lessonsDataGridView.Name = "lessonsDataGridView";
            this.lessonsDataGridView.ReadOnly = true;
            this.lessonsDataGridView.Size = new System.Drawing.Size(580, 576);
            this.lessonsDataGridView.TabIndex = 1;
            this.lessonsDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lessonsDataGridView_CellClick);
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "LessonText";
            this.Column2.HeaderText = "Предмет";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Conflict";
            this.Column3.HeaderText = "Конфликт";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "SolutionText";
            this.Column4.HeaderText = "Соответствует";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "ApplyToAllText";
            this.Column5.HeaderText = "Применить ко всем";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.studentsDataGridView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lessonsDataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(875, 576);
            this.splitContainer1.SplitterDistance = 291;
            this.splitContainer1.TabIndex = 1;
            // 
            // ResolveLessonsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ResolveLessonsView";
            this.Size = new System.Drawing.Size(875, 576);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.studentsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lessonsDataGridView)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer container of components owned by this control. It is released in Dispose when
        /// not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.DataGridView studentsDataGridView;
        private System.Windows.Forms.DataGridView lessonsDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewButtonColumn Column4;
        private System.Windows.Forms.DataGridViewButtonColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
