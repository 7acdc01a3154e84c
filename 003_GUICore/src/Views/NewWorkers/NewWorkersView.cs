using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;

namespace GUI.Core.Views.NewWorkers
{
    /// <summary>
    /// New workers: the form for one worker above, the workers added so far below. A double-click
    /// on a row loads it into the form for editing.
    /// </summary>
    public class NewWorkersView : EditableDocumentView, INewWorkersView
    {
        // Placed by hand: the error marks are added beside their controls, which a layout panel would move.
        private readonly Panel table = new Panel { Dock = DockStyle.Top, Height = 250 };
        private readonly TextBox registryNumberTextBox = new TextBox { Width = 200 };
        private readonly TextBox familyTextBox = new TextBox { Width = 200 };
        private readonly TextBox nameTextBox = new TextBox { Width = 200 };
        private readonly TextBox surnameTextBox = new TextBox { Width = 200 };
        private readonly ComboBox sexComboBox = FormFields.Combo(200);
        private readonly DateTimePicker birthdatePicker = FormFields.Date(200);
        private readonly TextBox birthplaceTextBox = new TextBox { Width = 200 };
        private readonly ComboBox maritalStatusComboBox = FormFields.Combo(200);
        private readonly ComboBox educationComboBox = FormFields.Combo(200);
        private readonly ComboBox citizenshipComboBox = FormFields.Combo(200);
        private readonly CheckBox youngWorkerCheckBox = new CheckBox { AutoSize = true };
        private readonly ComboBox documentTypeComboBox = FormFields.Combo(200);
        private readonly TextBox documentSeriaTextBox = new TextBox { Width = 200 };
        private readonly TextBox documentNumberTextBox = new TextBox { Width = 200 };
        private readonly TextBox documentGivenByTextBox = new TextBox { Width = 200 };
        private readonly DateTimePicker documentGivenDatePicker = FormFields.Date(200);
        private readonly Button addButton = new Button { Text = "Добавить", AutoSize = true };
        private readonly Button saveEditedButton = new Button { Text = "Изменить", AutoSize = true, Enabled = false };
        private readonly Button removeButton = new Button { Text = "Удалить", AutoSize = true };
        private readonly Button saveButton = new Button { Text = "Сохранить", AutoSize = true };
        private readonly BODataGridView grid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private ClassDisplayStyle style;

        public NewWorkersView()
        {
            Size = new Size(900, 600);
            FormFields.SexItems(sexComboBox);
            row("Фамилия", familyTextBox, "Табельный номер", registryNumberTextBox);
            row("Имя", nameTextBox, "Гражданство", citizenshipComboBox);
            row("Отчество", surnameTextBox, "Образование", educationComboBox);
            row("Пол", sexComboBox, "Семейное положение", maritalStatusComboBox);
            row("Дата рождения", birthdatePicker, "Место рождения", birthplaceTextBox);
            row("Документ", documentTypeComboBox, "Серия", documentSeriaTextBox);
            row("Номер", documentNumberTextBox, "Кем выдан", documentGivenByTextBox);
            row("Дата выдачи", documentGivenDatePicker, "Молодой специалист", youngWorkerCheckBox);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { addButton, saveEditedButton, removeButton, saveButton });
            Controls.Add(grid);
            Controls.Add(buttons);
            Controls.Add(table);

            errorProvider.BindControl("Family", familyTextBox);
            errorProvider.BindControl("Name", nameTextBox);
            errorProvider.BindControl("Sex", sexComboBox);
            errorProvider.BindControl("Birthdate", birthdatePicker);
            errorProvider.BindControl("RegistryNumber", registryNumberTextBox);
            errorProvider.BindControl("DocumentNumber", documentNumberTextBox);
            addButton.Click += (sender, e) => FormFields.Raise(this, AddNewWorkerClick);
            saveEditedButton.Click += (sender, e) => FormFields.Raise(this, SaveEditedWorkerClick);
            saveButton.Click += (sender, e) => FormFields.Raise(this, SaveWorkersClick);
            removeButton.Click += (sender, e) =>
                {
                    if (RemoveWorkerClick != null)
                        RemoveWorkerClick(this, new EventArgs<IList<DtoNewWorker>>(grid.SelectedItems<DtoNewWorker>()));
                };
            grid.CellDoubleClick += (sender, e) =>
                {
                    if (e.RowIndex >= 0 && EditNewWorkerClick != null)
                        EditNewWorkerClick(this, new EventArgs<DtoNewWorker>(grid.SelectedItem<DtoNewWorker>()));
                };
            Presenter = new NewWorkersViewPresenter(this);
        }

        private void row(string leftCaption, Control left, string rightCaption, Control right)
        {
            int top = 5 + table.Controls.Count / 4 * 28;
            FormFields.Field(table, top, 5, leftCaption, 130, left);
            FormFields.Field(table, top, 360, rightCaption, 510, right);
        }

        private static object selectedKey(ComboBox comboBox)
        {
            return comboBox.SelectedIndex < 0 ? null : comboBox.SelectedValue;
        }

        private static void selectKey(ComboBox comboBox, object key)
        {
            if (key == null)
                comboBox.SelectedIndex = -1;
            else
                comboBox.SelectedValue = key;
        }

        public event EventHandler SaveWorkersClick;
        public event EventHandler AddNewWorkerClick;
        public event EventHandler<EventArgs<IList<DtoNewWorker>>> RemoveWorkerClick;
        public event EventHandler<EventArgs<DtoNewWorker>> EditNewWorkerClick;
        public event EventHandler SaveEditedWorkerClick;

        public string RegistryNumber
        {
            get { return registryNumberTextBox.Text; }
            set { registryNumberTextBox.Text = value; }
        }

        public string Family
        {
            get { return familyTextBox.Text; }
            set { familyTextBox.Text = value; }
        }

        public new string Name
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string Surname
        {
            get { return surnameTextBox.Text; }
            set { surnameTextBox.Text = value; }
        }

        public DateTime? Birthdate
        {
            get { return FormFields.GetDate(birthdatePicker); }
            set { FormFields.SetDate(birthdatePicker, value); }
        }

        public string Birthplace
        {
            get { return birthplaceTextBox.Text; }
            set { birthplaceTextBox.Text = value; }
        }

        public Sex? Sex
        {
            get { return (Sex?) sexComboBox.SelectedItem; }
            set { sexComboBox.SelectedItem = value; }
        }

        public MaritalStatusType MaritalStatusType
        {
            get { return (MaritalStatusType) maritalStatusComboBox.SelectedItem; }
            set { maritalStatusComboBox.SelectedItem = value; }
        }

        public IList<MaritalStatusType> MaritalStatusTypeList
        {
            set { maritalStatusComboBox.DataSource = value; }
        }

        public EducationType? EducationType
        {
            get { return (EducationType?) selectedKey(educationComboBox); }
            set { selectKey(educationComboBox, value); }
        }

        public IList<EducationTypeEx> EducationTypeList
        {
            set
            {
                educationComboBox.ValueMember = "Key";
                educationComboBox.DataSource = value;
            }
        }

        public CitizenshipType CitizenshipType
        {
            get { return (CitizenshipType) citizenshipComboBox.SelectedItem; }
            set { citizenshipComboBox.SelectedItem = value; }
        }

        public IList<CitizenshipType> CitizenshipTypeList
        {
            set { citizenshipComboBox.DataSource = value; }
        }

        public bool YoungWorker
        {
            get { return youngWorkerCheckBox.Checked; }
            set { youngWorkerCheckBox.Checked = value; }
        }

        public string DocumentSeria
        {
            get { return documentSeriaTextBox.Text; }
            set { documentSeriaTextBox.Text = value; }
        }

        public string DocumentNumber
        {
            get { return documentNumberTextBox.Text; }
            set { documentNumberTextBox.Text = value; }
        }

        public DateTime? DocumentGivenDate
        {
            get { return FormFields.GetDate(documentGivenDatePicker); }
            set { FormFields.SetDate(documentGivenDatePicker, value); }
        }

        public string DocumentGivenBy
        {
            get { return documentGivenByTextBox.Text; }
            set { documentGivenByTextBox.Text = value; }
        }

        public DocumentType? DocumentType
        {
            get { return (DocumentType?) selectedKey(documentTypeComboBox); }
            set { selectKey(documentTypeComboBox, value); }
        }

        public IList<DocumentTypeEx> DocumentTypes
        {
            set
            {
                documentTypeComboBox.ValueMember = "Key";
                documentTypeComboBox.DataSource = value;
            }
        }

        public BindingList<DtoNewWorker> WorkerList
        {
            set { grid.DataSource = new BODataSource<DtoNewWorker>(value, style); }
        }

        public ClassDisplayStyle Style
        {
            set { style = value; }
        }

        public bool IsSaveEditedWorkerEnabled
        {
            get { return saveEditedButton.Enabled; }
            set { saveEditedButton.Enabled = value; }
        }

        public bool IsDirty
        {
            get { return Document.IsDirty; }
            set { Document.IsDirty = value; }
        }

        /// <summary>
        /// Empties the form for the next worker; the lists keep their items.
        /// </summary>
        public void CleanView()
        {
            foreach (var textBox in new[] { registryNumberTextBox, familyTextBox, nameTextBox, surnameTextBox, birthplaceTextBox, documentSeriaTextBox, documentNumberTextBox, documentGivenByTextBox })
                textBox.Text = string.Empty;
            foreach (var comboBox in new[] { sexComboBox, educationComboBox, documentTypeComboBox })
                comboBox.SelectedIndex = -1;
            Birthdate = null;
            DocumentGivenDate = null;
            YoungWorker = false;
        }

        public bool AskForOverwriteData()
        {
            return MessageBox.Show("Данные в форме будут заменены. Продолжить?", "КИАСУО", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }
    }
}
