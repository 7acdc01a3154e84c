/*
 * A grid of a class's marks bound to a StudentWithMarksCollection, with a toolbar whose style
 * choice and add and remove buttons are passed to the presenter as events. The presenter answers
 * by calling ShowColumns and SetColumnsColor on the columns the binding generated, and switches
 * editing on or off through ReadOnlyChanged. Any edit to a data cell marks the document dirty.
 * After each binding, each column's read-only state is taken from the property descriptors of the
 * bound list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Marks
{
    /// <summary>
    /// The marks of a class in a lesson: one row a pupil, one column a mark or absence kind. The
    /// toolbar chooses what is shown and adds or removes the lesson's own kinds of mark.
    /// </summary>
    public class SchoolClassMarksView : EditableDocumentView, ISchoolClassMarksView
    {
        private readonly DataGridView grid = new DataGridView
                                             {
                                                 Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                                                 AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
                                             };
        private readonly ToolStripButton addButton = new ToolStripButton { ToolTipText = "Добавить вид оценки" };
        private readonly ToolStripButton removeButton = new ToolStripButton { ToolTipText = "Удалить вид оценки" };

        public SchoolClassMarksView()
        {
            Size = new Size(600, 400);
            var styleComboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            styleComboBox.Items.AddRange(new object[] { "Оценки", "Пропуски", "Оценки и пропуски" });
            // Index 0, marks, is the starting style; the handler is attached after this line, so
            // this setting raises no event.
            styleComboBox.SelectedIndex = 0;
            styleComboBox.SelectedIndexChanged += (sender, e) =>
                {
                    if (MarksViewStyleChanged != null)
                        MarksViewStyleChanged(this, new EventArgs<MarksViewStyle>((MarksViewStyle) styleComboBox.SelectedIndex));
                };
            addButton.Click += (sender, e) => { if (AddNewMarkTypeClick != null) AddNewMarkTypeClick(this, e); };
            removeButton.Click += (sender, e) => { if (DeleteCustomMarkTypeClick != null) DeleteCustomMarkTypeClick(this, e); };
            // Row index -1 is the header row; only changes in data cells mark the document as
            // changed.
            grid.CellValueChanged += (sender, e) => { if (e.RowIndex >= 0) Document.IsDirty = true; };
            // Mono binds a list that is no IBindingList read-only: each column is as its property says.
            grid.DataBindingComplete += (sender, e) =>
                {
                    var marks = grid.DataSource as ITypedList;
                    // A source that is no ITypedList gives no descriptors, and then every column
                    // becomes read-only.
                    var properties = marks == null ? null : marks.GetItemProperties(null);
                    foreach (DataGridViewColumn column in grid.Columns)
                        column.ReadOnly = properties == null || properties.Find(column.DataPropertyName, false).IsReadOnly;
                };
            Controls.Add(grid);
            Controls.Add(new ToolStrip(styleComboBox, addButton, removeButton));
            Presenter = new SchoolClassMarksViewPresenter(this);
        }

        protected override void ReadOnlyChanged()
        {
            // readOnly is the base class's field; the grid and both toolbar buttons follow it
            // together.
            grid.ReadOnly = readOnly;
            addButton.Enabled = !readOnly;
            removeButton.Enabled = !readOnly;
        }

        public void SetMarks(StudentWithMarksCollection marksCollection)
        {
            // Clearing first makes the grid generate its columns afresh and raise
            // DataBindingComplete again, even when the same collection is passed.
            grid.DataSource = null;
            grid.DataSource = marksCollection;
        }

        /// <summary>
        /// Only the given columns, and the pupil's name before them, stay visible.
        /// </summary>
        public void ShowColumns(IList<int> indexes)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // With indexes {2, 3}, columns 0, 2 and 3 are shown and every other column is
                // hidden, whatever the earlier state.
                column.Visible = column.Index == 0 || indexes.Contains(column.Index);
            }
        }

        public event EventHandler<EventArgs<MarksViewStyle>> MarksViewStyleChanged;

        public void SetColumnsColor(ICollection<int> indexes, Color foreColor, Color backColor)
        {
            foreach (var index in indexes)
            {
                // Indexes past the last column are skipped; for example, index 7 is ignored when
                // the grid has 5 columns.
                if (index >= grid.Columns.Count) continue;
                grid.Columns[index].DefaultCellStyle.ForeColor = foreColor;
                grid.Columns[index].DefaultCellStyle.BackColor = backColor;
            }
        }

        public event EventHandler AddNewMarkTypeClick;
        public event EventHandler DeleteCustomMarkTypeClick;

        /// <summary>
        /// The two buttons carry only an image and a tooltip, so they show no text until the
        /// presenter sets these icons.
        /// </summary>
        public Bitmap AddCustomMarkTypeIcon
        {
            set { addButton.Image = value; }
        }

        public Bitmap RemoveCustomMarkTypeIcon
        {
            set { removeButton.Image = value; }
        }
    }
}
