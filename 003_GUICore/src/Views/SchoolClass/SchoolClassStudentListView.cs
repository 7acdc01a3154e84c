/*
 * Shows a class's pupils in a read-only, full-row grid. Setting StudentList wraps the list in a
 * data source laid out by the four-column style and sizes the columns to their content. A
 * double-click on a data row raises ShowStudent with that row's item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.StudersPad;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.SchoolClass
{
    /// <summary>
    /// The pupils page of the school class card: a read-only grid; a double-click opens the pupil.
    /// </summary>
    public class SchoolClassStudentListView : DocumentViewBase, ISchoolClassStudentListView
    {
        /// <summary>
        /// Each entry gives a property path with its caption and options; the columns appear in
        /// this order.
        /// </summary>
        private readonly ClassDisplayStyle style = new ClassDisplayStyle("Fio.Family:Caption=Фамилия;r=true",
            "Fio.Name:Caption=Имя;r=true", "Fio.Surname:Caption=Отчество;r=true", "ShortDate:Caption=Дата рождения;r=true");
        private readonly BODataGridView grid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AllowUserToAddRows = false };

        public SchoolClassStudentListView()
        {
            Controls.Add(grid);
            grid.CellDoubleClick += gridCellDoubleClick;
            Presenter = new SchoolClassStudentListViewPresenter(this);
        }

        public IList<DtoStudentBaseGridItem> StudentList
        {
            set
            {
                // Null clears the grid; otherwise the list is wrapped in a BODataSource laid out
                // by the style.
                grid.DataSource = value == null ? null : new BODataSource<DtoStudentBaseGridItem>(value, style);
                // Columns are resized on every set so they fit the new rows, with the last column
                // filling the rest.
                grid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        public event EventHandler<EventArgs<DtoStudentBaseGridItem>> ShowStudent;

        private void gridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so header double-clicks are ignored; the row
            // index is used directly as the index into the data source.
            if (e.RowIndex >= 0 && ShowStudent != null)
                ShowStudent(this, new EventArgs<DtoStudentBaseGridItem>((DtoStudentBaseGridItem) grid.DataSource[e.RowIndex]));
        }
    }
}
