/*
 * Lists the file's marks that differ from those already set, one row per mark with a check box,
 * above an "import all" three-state box and an import button. Neither kind of box changes itself:
 * clicks only raise events to the presenter created in the constructor. The presenter shows the
 * result through ImportAll, AllowImportSelected and InvalidateGrid. ImportSelected asks it to
 * import the checked marks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.ProverimCom;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// Import step of the marks: the marks of the file that differ from the ones the pupils have,
    /// each with a box to import it, a box for all of them and the button that imports the checked
    /// ones.
    /// </summary>
    public class SaveMarksView : ImportProverimComSubView, ISaveMarksView
    {
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label1;
        private CheckBox importAllCheckBox;
        private Button importButton;
        private DataGridView dataGridView;
        private DataGridViewCheckBoxColumn importColumn;
        private DataGridViewTextBoxColumn studentColumn;
        private DataGridViewTextBoxColumn lessonColumn;
        private DataGridViewTextBoxColumn markTypeColumn;
        private DataGridViewTextBoxColumn oldValueColumn;
        private DataGridViewTextBoxColumn newValueColumn;

        public SaveMarksView()
        {
            InitializeComponent();
            // Without this, the grid would add a column for every public property of the bound
            // marks, beside the six designer columns bound by DataPropertyName.
            dataGridView.AutoGenerateColumns = false;
            Presenter = new SaveMarksViewPresenter(this);
        }

        public event Action<CheckState> ImportChanged;
        public event Action CheckedChanged;
        public event Action ImportSelected;

        /// <summary>
        /// Every message box of this step carries the same fixed caption.
        /// </summary>
        public DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(message, "КИАСУО", buttons, icon);
        }

        public IList<ConflictingStudentMark> Conflicts
        {
            set
            {
                // The rows are the ConflictingStudentMark objects of this list, so a click changes
                // the same mark objects that the caller passed in.
                dataGridView.DataSource = value;
                dataGridView.AutoResizeColumns();
            }
        }

        public CheckState ImportAll
        {
            set { importAllCheckBox.CheckState = value; }
        }

        public bool AllowImportSelected
        {
            set { importButton.Enabled = value; }
        }

        public void InvalidateGrid()
        {
            dataGridView.Invalidate();
        }

        /// <summary>
        /// The box does not check itself: a click asks for all marks checked, or for none when all
        /// are, and the presenter sets the box back.
        /// </summary>
        private void importAllCheckBox_Click(object sender, EventArgs e)
        {
            // An indeterminate box counts as not all checked, so a click on it asks for all marks
            // to be checked.
            if (ImportChanged != null)
                ImportChanged(importAllCheckBox.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
        }

        /// <summary>
        /// The boxes are not edited in place: a click on one turns the mark's Import over.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header have RowIndex -1 and are ignored, as are clicks outside the
            // Import column.
            if (e.RowIndex < 0 || e.ColumnIndex != importColumn.Index)
                return;
            var mark = (ConflictingStudentMark)dataGridView.Rows[e.RowIndex].DataBoundItem;
            // The column is read-only, so the flag is flipped on the bound mark here and the
            // presenter is only told that a box changed.
            mark.Import = !mark.Import;
            if (CheckedChanged != null) CheckedChanged();
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            if (ImportSelected != null) ImportSelected();
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.label1 = new Label();
            this.importAllCheckBox = new CheckBox();
            this.importButton = new Button();
            this.dataGridView = new DataGridView();
            this.importColumn = new DataGridViewCheckBoxColumn();
            this.studentColumn = new DataGridViewTextBoxColumn();
            this.lessonColumn = new DataGridViewTextBoxColumn();
            this.markTypeColumn = new DataGridViewTextBoxColumn();
            this.oldValueColumn = new DataGridViewTextBoxColumn();
            this.newValueColumn = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Margin = new Padding(3, 8, 3, 3);
            this.label1.Name = "label1";
            this.label1.Text = "Оценки из файла, которые расходятся с выставленными:";
            // 
            // importAllCheckBox
            // 
            this.importAllCheckBox.AutoCheck = false;
            this.importAllCheckBox.AutoSize = true;
            this.importAllCheckBox.Margin = new Padding(3, 6, 3, 3);
            this.importAllCheckBox.Name = "importAllCheckBox";
            this.importAllCheckBox.Text = "Импортировать все";
            this.importAllCheckBox.ThreeState = true;
            this.importAllCheckBox.Click += new EventHandler(this.importAllCheckBox_Click);
            // 
            // importButton
            // 
            this.importButton.AutoSize = true;
            this.importButton.Enabled = false;
            this.importButton.Name = "importButton";
            this.importButton.Text = "Импортировать выбранные";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new EventHandler(this.importButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.importAllCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.importButton);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.importColumn, this.studentColumn, this.lessonColumn, this.markTypeColumn, this.oldValueColumn, this.newValueColumn});
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
            // 
            // importColumn
            // 
            this.importColumn.DataPropertyName = "Import";
            this.importColumn.HeaderText = "Импортировать";
            this.importColumn.Name = "importColumn";
            this.importColumn.ReadOnly = true;
            // 
            // studentColumn
            // 
            this.studentColumn.DataPropertyName = "StudentText";
            this.studentColumn.HeaderText = "Ученик";
            this.studentColumn.Name = "studentColumn";
            this.studentColumn.ReadOnly = true;
            // 
            // lessonColumn
            // 
            this.lessonColumn.DataPropertyName = "LessonText";
            this.lessonColumn.HeaderText = "Занятие";
            this.lessonColumn.Name = "lessonColumn";
            this.lessonColumn.ReadOnly = true;
            // 
            // markTypeColumn
            // 
            this.markTypeColumn.DataPropertyName = "MarkTypeText";
            this.markTypeColumn.HeaderText = "Период";
            this.markTypeColumn.Name = "markTypeColumn";
            this.markTypeColumn.ReadOnly = true;
            // 
            // oldValueColumn
            // 
            this.oldValueColumn.DataPropertyName = "OldValueText";
            this.oldValueColumn.HeaderText = "Выставлена";
            this.oldValueColumn.Name = "oldValueColumn";
            this.oldValueColumn.ReadOnly = true;
            // 
            // newValueColumn
            // 
            this.newValueColumn.DataPropertyName = "NewValueText";
            this.newValueColumn.HeaderText = "Из файла";
            this.newValueColumn.Name = "newValueColumn";
            this.newValueColumn.ReadOnly = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dataGridView, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // SaveMarksView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SaveMarksView";
            this.Size = new Size(714, 411);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
