/*
 * Shows the marks of one class's participants in a grid under the test header of TestClassView and
 * hands edits to the TestMarksViewPresenter made in the constructor. Choosing a class raises
 * ClassSelected, ending a cell edit raises NeedMarkValidation with the row's mark object, and the
 * presenter answers through Marks and SetGridErrors. Columns are declared by hand and bound by
 * property name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Test;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.Test
{
    /// <summary>
    /// The marks of the chosen class's participants in a grid: the document and the marks are edited.
    /// </summary>
    public class TestMarksView : TestClassView, ITestMarksView
    {
        /// <summary>
        /// With AutoGenerateColumns off, only the columns from AddColumn show.
        /// </summary>
        private readonly DataGridView grid = new DataGridView
        {
            AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            Location = new Point(10, 95), Size = new Size(640, 310), RowHeadersWidth = 30
        };

        public TestMarksView()
        {
            Controls.AddRange(new Control[] {grid});
            // Name and DataPropertyName are the property of DtoTestParticipantMark, and
            // SetGridErrors looks errors up by that name, so errors keyed "Mark5" or "Mark100"
            // land in the mark columns.
            AddColumn("Fio", "ФИО", 150, true);
            AddColumn("Class", "Класс", 50, true);
            AddColumn("DocumentSeria", "Серия документа", 90, false);
            AddColumn("DocumentNumber", "Номер документа", 100, false);
            AddColumn("Mark5", "Оценка (5 б.)", 90, false);
            AddColumn("Mark100", "Оценка (100 б.)", 100, false);
            classBox.SelectedIndexChanged += delegate { if (ClassSelected != null) ClassSelected(); };
            grid.CellEndEdit += (sender, e) =>
                {
                    // BindingList wraps the list it is given, so the row's bound object is the
                    // presenter's own mark.
                    if (NeedMarkValidation != null) NeedMarkValidation((DtoTestParticipantMark)grid.Rows[e.RowIndex].DataBoundItem);
                };
            // A mark that is no number stays in its cell in red until it is mended.
            grid.DataError += (sender, e) => grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Введите число";
            Presenter = new TestMarksViewPresenter(this);
        }

        private void AddColumn(string property, string caption, int width, bool readOnly)
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = property, Name = property, HeaderText = caption, Width = width, ReadOnly = readOnly
            });
        }

        protected override void ReadOnlyChanged()
        {
            // A read-only grid overrides the per-column settings; when it is off, the columns made
            // read-only stay so.
            grid.ReadOnly = readOnly;
        }

        /// <summary>
        /// Ends the cell being edited, so its value reaches the mark before the save.
        /// </summary>
        public override void OnSaving()
        {
            // Without EndEdit, a value still in an open cell editor would not be committed before
            // the save.
            grid.EndEdit();
            base.OnSaving();
        }

        public IList<DtoTestParticipantMark> Marks
        {
            // Each class choice rebinds the grid to a new BindingList over that class's marks.
            set { grid.DataSource = new BindingList<DtoTestParticipantMark>(value); }
        }

        public event Action ClassSelected;
        public event Action<DtoTestParticipantMark> NeedMarkValidation;

        public void SetGridErrors(DtoTestParticipantMark dto, ValidationErrors errors)
        {
            // Rows are matched by reference; a mark of a class not shown has no row, and its
            // errors are dropped.
            var row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.DataBoundItem == dto);
            if (row == null)
                return;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                IList messages = errors.GetErrors(column.DataPropertyName);
                // A column with no errors is cleared; with Mark5 at 7, only the Mark5 cell gets a
                // message and the others are emptied.
                row.Cells[column.Index].ErrorText = messages == null || messages.Count == 0
                    ? string.Empty
                    : string.Join("\n", messages.Cast<ErrorMessage>().Select(m => m.GetMessage(MessageSource)).ToArray());
            }
        }
    }
}
