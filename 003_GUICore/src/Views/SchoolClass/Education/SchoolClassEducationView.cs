/*
 * Shows a class's minimum and maximum load in two number boxes above a read-only grid of
 * DtoStudentEducationLoad rows, one per pupil. Changing either box asks for validation, and errors
 * under the keys MinLoad and MaxLoad appear beside the matching box. Double-clicking a pupil's row
 * raises OnShowStudent with that row's load. ReadOnly locks only the two boxes, since the grid
 * never allows editing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.SchoolClass;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.SchoolClass.Education
{
    /// <summary>
    /// The education page of the school class card: the class's load range and each pupil's hours.
    /// </summary>
    public class SchoolClassEducationView : EditableDocumentView, ISchoolClassEducationView
    {
        private readonly ClassDisplayStyle style = new ClassDisplayStyle("Fio:Caption=Ученик;r=true",
            "LessonHours:Caption=Уроки;r=true", "IndHours:Caption=Индивидуальные;r=true", "OtherHours:Caption=Другие;r=true",
            "CircleHours:Caption=Кружки;r=true", "HoursWithoutCircles:Caption=Без кружков;r=true");
        /// <summary>
        /// Minimum stays at the NumericUpDown default of 0, so loads run from 0 to 100. Setting
        /// MinLoad or MaxLoad outside that range makes NumericUpDown throw.
        /// </summary>
        private readonly NumericUpDown minLoad = new NumericUpDown { Maximum = 100, Width = 60 };
        private readonly NumericUpDown maxLoad = new NumericUpDown { Maximum = 100, Width = 60 };
        private readonly BODataGridView grid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public SchoolClassEducationView()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            panel.Controls.AddRange(new Control[] { new Label { Text = "Нагрузка от", AutoSize = true, Margin = new Padding(3, 6, 3, 0) }, minLoad,
                                                    new Label { Text = "до", AutoSize = true, Margin = new Padding(3, 6, 3, 0) }, maxLoad });
            // The fill grid is added before the top panel because docking handles the last-added
            // control first. That way the panel gets its strip and the grid fills the rest instead
            // of sliding under it.
            Controls.Add(grid);
            Controls.Add(panel);
            errorProvider.BindControl("MinLoad", minLoad);
            errorProvider.BindControl("MaxLoad", maxLoad);
            minLoad.ValueChanged += delegate { FireValidate(); };
            maxLoad.ValueChanged += delegate { FireValidate(); };
            grid.CellDoubleClick += gridCellDoubleClick;
            Presenter = new SchoolClassEducationViewPresenter(this);
        }

        public int MinLoad
        {
            get { return (int) minLoad.Value; }
            set { minLoad.Value = value; }
        }

        public int MaxLoad
        {
            get { return (int) maxLoad.Value; }
            set { maxLoad.Value = value; }
        }

        public IList<DtoStudentEducationLoad> EducationLoads
        {
            set
            {
                // Null clears the grid. Otherwise the list is wrapped with the column style, and
                // the column widths are refitted to the new rows, with the last column taking the
                // spare width.
                grid.DataSource = value == null ? null : new BODataSource<DtoStudentEducationLoad>(value, style);
                grid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        public new bool ReadOnly
        {
            set
            {
                minLoad.Enabled = !value;
                maxLoad.Enabled = !value;
            }
        }

        public event EventHandler<EventArgs<DtoStudentEducationLoad>> OnShowStudent;

        public void InvalidateGrid()
        {
            grid.Invalidate();
        }

        private void gridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header cell, so header double-clicks are ignored. The row index
            // indexes the data source directly, since the grid has no new-row line.
            if (e.RowIndex >= 0 && OnShowStudent != null)
                OnShowStudent(this, new EventArgs<DtoStudentEducationLoad>((DtoStudentEducationLoad) grid.DataSource[e.RowIndex]));
        }
    }
}
