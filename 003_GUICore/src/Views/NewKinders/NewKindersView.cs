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

namespace GUI.Core.Views.NewKinders
{
    /// <summary>
    /// New preschool children: the form for one child above, the children added so far below.
    /// A double-click on a row loads it into the form for editing.
    /// </summary>
    public class NewKindersView : EditableDocumentView, INewKindersView
    {
        // Placed by hand: the error marks are added beside their controls, which a layout panel would move.
        private readonly Panel table = new Panel { Dock = DockStyle.Top, Height = 220 };
        private readonly TextBox lkNumberTextBox = new TextBox { Width = 200 };
        private readonly TextBox familyTextBox = new TextBox { Width = 200 };
        private readonly TextBox nameTextBox = new TextBox { Width = 200 };
        private readonly TextBox surnameTextBox = new TextBox { Width = 200 };
        private readonly ComboBox sexComboBox = FormFields.Combo(200);
        private readonly DateTimePicker birthdatePicker = FormFields.Date(200);
        private readonly TextBox birthplaceTextBox = new TextBox { Width = 200 };
        private readonly ComboBox groupComboBox = FormFields.Combo(200);
        private readonly ComboBox citizenshipComboBox = FormFields.Combo(200);
        private readonly ComboBox languageComboBox = FormFields.Combo(200);
        private readonly ComboBox documentTypeComboBox = FormFields.Combo(200);
        private readonly TextBox documentSeriaTextBox = new TextBox { Width = 200 };
        private readonly TextBox documentNumberTextBox = new TextBox { Width = 200 };
        private readonly TextBox documentGivenByTextBox = new TextBox { Width = 200 };
        private readonly DateTimePicker documentGivenDatePicker = FormFields.Date(200);
        private readonly Button addButton = new Button { Text = "Добавить", AutoSize = true };
        private readonly Button saveEditedButton = new Button { Text = "Изменить", AutoSize = true };
        private readonly Button removeButton = new Button { Text = "Удалить", AutoSize = true };
        private readonly Button saveButton = new Button { Text = "Сохранить", AutoSize = true };
        private readonly BODataGridView grid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private ClassDisplayStyle style;

        public NewKindersView()
        {
            Size = new Size(900, 600);
            FormFields.SexItems(sexComboBox);
            row("Фамилия", familyTextBox, "Номер личного дела", lkNumberTextBox);
            row("Имя", nameTextBox, "Группа", groupComboBox);
            row("Отчество", surnameTextBox, "Гражданство", citizenshipComboBox);
            row("Пол", sexComboBox, "Родной язык", languageComboBox);
            row("Дата рождения", birthdatePicker, "Место рождения", birthplaceTextBox);
            row("Документ", documentTypeComboBox, "Серия", documentSeriaTextBox);
            row("Номер", documentNumberTextBox, "Кем выдан", documentGivenByTextBox);
            row("Дата выдачи", documentGivenDatePicker, null, null);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { addButton, saveEditedButton, removeButton, saveButton });
            Controls.Add(grid);
            Controls.Add(buttons);
            Controls.Add(table);

            errorProvider.BindControl("Family", familyTextBox);
            errorProvider.BindControl("Name", nameTextBox);
            errorProvider.BindControl("Sex", sexComboBox);
            errorProvider.BindControl("Birthdate", birthdatePicker);
            errorProvider.BindControl("Group", groupComboBox);
            errorProvider.BindControl("DocumentNumber", documentNumberTextBox);
            addButton.Click += (sender, e) => FormFields.Raise(this, AddNewStudentClick);
            saveEditedButton.Click += (sender, e) => FormFields.Raise(this, SaveEditedStundentClick);
            saveButton.Click += (sender, e) => FormFields.Raise(this, SaveStudentsClick);
            removeButton.Click += (sender, e) =>
                {
                    if (RemoveStudentClick != null)
                        RemoveStudentClick(this, new EventArgs<IList<DtoNewKinder>>(grid.SelectedItems<DtoNewKinder>()));
                };
            grid.CellDoubleClick += (sender, e) =>
                {
                    if (e.RowIndex >= 0 && EditNewStudentClick != null)
                        EditNewStudentClick(this, new EventArgs<DtoNewKinder>(grid.SelectedItem<DtoNewKinder>()));
                };
            Presenter = new NewKindersViewPresenter(this);
        }

        private void row(string leftCaption, Control left, string rightCaption, Control right)
        {
            int top = 5 + table.Controls.Count / 4 * 26;
            FormFields.Field(table, top, 5, leftCaption, 130, left);
            FormFields.Field(table, top, 360, rightCaption, 500, right);
        }

        public event EventHandler<EventArgs> SaveStudentsClick;
        public event EventHandler<EventArgs> AddNewStudentClick;
        public event EventHandler<EventArgs<IList<DtoNewKinder>>> RemoveStudentClick;
        public event EventHandler<EventArgs<DtoNewKinder>> EditNewStudentClick;
        public event EventHandler<EventArgs> SaveEditedStundentClick;

        public CitizenshipType CitizenshipType
        {
            get { return (CitizenshipType) citizenshipComboBox.SelectedItem; }
            set { citizenshipComboBox.SelectedItem = value; }
        }

        public IList<CitizenshipType> CitizenshipTypeList
        {
            set { citizenshipComboBox.DataSource = value; }
        }

        public string LkNumber
        {
            get { return lkNumberTextBox.Text; }
            set { lkNumberTextBox.Text = value; }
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

        public DocumentType? DocumentType
        {
            get { return (DocumentType?) documentTypeComboBox.SelectedValue; }
            set { documentTypeComboBox.SelectedValue = value; }
        }

        public IList<DocumentTypeEx> DocumentTypes
        {
            set
            {
                documentTypeComboBox.DataSource = value;
                documentTypeComboBox.ValueMember = "Key";
            }
        }

        public string DocumentNumber
        {
            get { return documentNumberTextBox.Text; }
            set { documentNumberTextBox.Text = value; }
        }

        public string DocumentSeria
        {
            get { return documentSeriaTextBox.Text; }
            set { documentSeriaTextBox.Text = value; }
        }

        public string DocumentGivenBy
        {
            get { return documentGivenByTextBox.Text; }
            set { documentGivenByTextBox.Text = value; }
        }

        public DateTime? DocumentGivenDate
        {
            get { return FormFields.GetDate(documentGivenDatePicker); }
            set { FormFields.SetDate(documentGivenDatePicker, value); }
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

        public string Group
        {
            get { return (string) groupComboBox.SelectedItem; }
            set { groupComboBox.SelectedItem = value; }
        }

        public IList<string> Groups
        {
            set { groupComboBox.DataSource = value; }
        }

        public LanguageType LanguageType
        {
            get { return (LanguageType) languageComboBox.SelectedItem; }
            set { languageComboBox.SelectedItem = value; }
        }

        public IList<LanguageType> LanguageTypes
        {
            set { languageComboBox.DataSource = value; }
        }

        public bool IsDirty { get; set; }

        public BindingList<DtoNewKinder> StudentList
        {
            set { grid.DataSource = new BODataSource<DtoNewKinder>(value, style); }
        }

        public ClassDisplayStyle Style
        {
            set { style = value; }
        }

        public bool AskForOverwriteData()
        {
            return MessageBox.Show("Заменить введенные данные?", "Дошкольники", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        public void CleanView()
        {
            foreach (var textBox in new[] { lkNumberTextBox, familyTextBox, nameTextBox, surnameTextBox, birthplaceTextBox, documentSeriaTextBox, documentNumberTextBox, documentGivenByTextBox })
            {
                textBox.Text = string.Empty;
            }
            Sex = null;
            Birthdate = null;
            DocumentGivenDate = null;
        }

        public bool IsSaveEditedStudentEnabled
        {
            get { return saveEditedButton.Enabled; }
            set { saveEditedButton.Enabled = value; }
        }

        public void ShowDuplicateStudentMessage()
        {
            MessageBox.Show("Такой ребенок уже есть в списке", "Дошкольники");
        }
    }
}
