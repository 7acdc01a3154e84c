/*
 * Puts five labelled search boxes and a find button in a top flow panel above a read-only,
 * single-select grid of found pupils. The button raises Find and a double click on a data row
 * raises GetXmlCard with that row's DtoRequestedStudent. The presenter reads the search through
 * the getter properties, fills the grid through Students and reports through ShowMessage. The
 * presenter is built last in the constructor, once the controls and handlers exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Portal;
using GUI.Core.Documents;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.XmlCardFinder
{
    /// <summary>
    /// The portal search: family, name, patronymic and document, the pupils found (grey: still in
    /// an OU), and a double click loads the chosen pupil's card.
    /// </summary>
    public class XmlFinderView : DocumentViewBase, IXmlFinderView
    {
        private readonly TextBox familyTextBox = new TextBox { Width = 150 };
        private readonly TextBox nameTextBox = new TextBox { Width = 150 };
        private readonly TextBox surnameTextBox = new TextBox { Width = 150 };
        private readonly TextBox seriaTextBox = new TextBox { Width = 80 };
        private readonly TextBox numberTextBox = new TextBox { Width = 100 };
        private readonly BODataGridView grid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true, MultiSelect = false };

        public XmlFinderView()
        {
            Size = new Size(700, 400);
            var findButton = new Button { Text = "Найти", AutoSize = true };
            var fields = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            fields.Controls.AddRange(new Control[]
                                     {
                                         new Label { Text = "Фамилия", AutoSize = true }, familyTextBox,
                                         new Label { Text = "Имя", AutoSize = true }, nameTextBox,
                                         new Label { Text = "Отчество", AutoSize = true }, surnameTextBox,
                                         new Label { Text = "Серия", AutoSize = true }, seriaTextBox,
                                         new Label { Text = "Номер", AutoSize = true }, numberTextBox,
                                         findButton
                                     });
            // The grid is added before the field panel so the panel takes the top edge and the
            // grid fills what is left.
            Controls.Add(grid);
            Controls.Add(fields);
            // With nothing subscribed the click does nothing.
            findButton.Click += (sender, e) => { if (Find != null) Find(); };
            grid.CellDoubleClick += (sender, e) =>
                {
                    // RowIndex is -1 for a header click, so only data rows raise GetXmlCard; the
                    // grid's source row is cast back to the DTO.
                    if (e.RowIndex >= 0 && GetXmlCard != null) GetXmlCard((DtoRequestedStudent) grid.DataSource[e.RowIndex]);
                };
            Presenter = new XmlFinderViewPresenter(this);
        }

        public string StudentFamily
        {
            get { return familyTextBox.Text; }
        }

        public string StudentName
        {
            get { return nameTextBox.Text; }
        }

        public string StudentSurname
        {
            get { return surnameTextBox.Text; }
        }

        public string DocSeria
        {
            get { return seriaTextBox.Text; }
        }

        public string DocNumber
        {
            get { return numberTextBox.Text; }
        }

        public IList<DtoRequestedStudent> Students
        {
            set
            {
                // The display style gives the Id column its caption and names the colorer that
                // colours the rows.
                grid.DataSource = new BODataSource<DtoRequestedStudent>(value,
                    new ClassDisplayStyle("Id:caption=Номер") { ColorerType = typeof (RequestedStudentColorer) });
                // Columns are sized to all their cells, and the last one stretches to the grid's
                // width.
                grid.AutoResizeColumnsLastColumnFill(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        public event Action Find;
        public event Action<DtoRequestedStudent> GetXmlCard;

        /// <summary>
        /// Shows a modal box; the call returns once the user closes it.
        /// </summary>
        public void ShowMessage(string s, string caption)
        {
            MessageBox.Show(s, caption);
        }
    }
}
