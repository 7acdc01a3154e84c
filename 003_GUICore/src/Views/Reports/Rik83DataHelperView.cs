/*
 * Shows the workers' rows in an editable grid with a save button. Setting Data builds the
 * profile-subject choices from all rows, then binds the rows through a BindingList. The save
 * button commits the cell being edited before it raises SavePressed, so the presenter reads the
 * final values. Reading Data needs it to have been set first, because the bound list is null until
 * then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Reports2009.Rik83;
using GUI.Core.Documents;
using VelneLin.BODataGridView;

namespace GUI.Core.Views.Reports
{
    /// <summary>A row a worker: the data the report reads, editable, and the save button.</summary>
    public class Rik83DataHelperView : DocumentViewBase, IRik83DataHelperView
    {
        /// <summary>
        /// Only the columns added in the constructor appear. The user cannot add or delete rows, so
        /// the list is only edited in place.
        /// </summary>
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        // VelneLin's cell takes the chosen text back as the subject (Mono's own hands the text on).
        private readonly ComboBoxColumn subject = new ComboBoxColumn(ComboBoxStyle.DropDownList)
            {
                DataPropertyName = "ProfileSubject", HeaderText = "Профильный предмет", Width = 200, DisplayMember = "Text", ValueMember = "Key"
            };
        /// <summary>
        /// Null until the Data setter runs. The grid edits these same row objects.
        /// </summary>
        private BindingList<DtoRik83DataHelper> data;

        public Rik83DataHelperView()
        {
            Size = new Size(900, 400);
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Fio", HeaderText = "ФИО", ReadOnly = true, Width = 150 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Job", HeaderText = "Должность" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Education", HeaderText = "Образование" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Rating", HeaderText = "Категория" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Stazh", HeaderText = "Стаж", Width = 50 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Age", HeaderText = "Возраст", Width = 50 });
            grid.Columns.Add(subject);
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Row36", HeaderText = "Стр. 36", Width = 50 });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Row37", HeaderText = "Стр. 37", Width = 50 });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Row39", HeaderText = "Стр. 39", Width = 50 });
            var save = new Button { Text = "Сохранить", Dock = DockStyle.Bottom };
            save.Click += (sender, e) =>
                {
                    // Commits the value in the active cell to its row. Without this, the last
                    // value typed would be missing from the rows the save handler reads.
                    grid.EndEdit();
                    if (SavePressed != null) SavePressed();
                };
            Controls.Add(grid);
            Controls.Add(save);
            Presenter = new Rik83DataHelperViewPresenter(this);
        }

        public IList<DtoRik83DataHelper> Data
        {
            // Returns a new list holding the same row objects, so edits made in the grid are
            // included.
            get { return data.ToList(); }
            set
            {
                // The choice holds every profile subject the rows offer, and an empty one for none.
                var subjects = new List<object> { new { Key = (object)null, Text = string.Empty } };
                // Grouping by Key gives one choice per subject even when several rows offer it,
                // and takes its text from the first row. Rows with a null list add nothing. For
                // example, rows offering {A, B} and {B, C} give the choices empty, A, B, C.
                subjects.AddRange(value.SelectMany(h => h.AvailableProfileSubjects ?? new List<Contracts.DTO.Dictionaries.Rik83SubjectTypeEx>())
                    .GroupBy(s => s.Key).Select(g => new { Key = (object)g.Key, Text = g.First().Text }));
                // The choices are set before the rows are bound, so each row's value meets a
                // filled list.
                subject.DataSource = subjects;
                data = new BindingList<DtoRik83DataHelper>(value);
                grid.DataSource = data;
            }
        }

        public event Action SavePressed;
    }
}
