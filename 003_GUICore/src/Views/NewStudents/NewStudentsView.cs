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
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.NewStudents
{
    /// <summary>
    /// Entry of new pupils: the form on top, the entries not yet saved below. A double click on an
    /// entry loads it back into the form for correction.
    /// </summary>
    public class NewStudentsView : EditableDocumentView, INewStudentsView
    {
        // A plain panel: the error marks are put beside their controls in it, where a layout panel
        // would take them for cells of its own.
        private readonly Panel form = new Panel { Dock = DockStyle.Top, Height = 220 };
        private int rows;
        private readonly TextBox lkNumberTextBox = box();
        private readonly TextBox familyTextBox = box();
        private readonly TextBox nameTextBox = box();
        private readonly TextBox surnameTextBox = box();
        private readonly NullableDateTimePicker birthdatePicker = new NullableDateTimePicker { Width = 200 };
        private readonly TextBox birthplaceTextBox = box();
        private readonly ComboBox sexComboBox = combo();
        private readonly ComboBox classTypeComboBox = combo();
        private readonly ComboBox citizenshipComboBox = combo();
        private readonly ComboBox languageComboBox = combo();
        private readonly ComboBox documentTypeComboBox = combo();
        private readonly TextBox documentSeriaTextBox = box();
        private readonly TextBox documentNumberTextBox = box();
        private readonly TextBox documentGivenByTextBox = box();
        private readonly NullableDateTimePicker documentGivenDatePicker = new NullableDateTimePicker { Width = 200 };
        private readonly Button addButton = new Button { Text = "Добавить", AutoSize = true };
        private readonly Button saveEditedButton = new Button { Text = "Исправить", AutoSize = true };
        private readonly Button removeButton = new Button { Text = "Удалить", AutoSize = true };
        private readonly Button saveButton = new Button { Text = "Сохранить", AutoSize = true };
        private readonly BODataGridView grid = new BODataGridView { Dock = DockStyle.Fill, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private ClassDisplayStyle style;

        public NewStudentsView()
        {
            Size = new Size(900, 600);
            FormFields.SexItems(sexComboBox);
            row("Номер личного дела", lkNumberTextBox, "Гражданство", citizenshipComboBox);
            row("Фамилия", familyTextBox, "Родной язык", languageComboBox);
            row("Имя", nameTextBox, "Документ", documentTypeComboBox);
            row("Отчество", surnameTextBox, "Серия", documentSeriaTextBox);
            row("Дата рождения", birthdatePicker, "Номер", documentNumberTextBox);
            row("Место рождения", birthplaceTextBox, "Кем выдан", documentGivenByTextBox);
            row("Пол", sexComboBox, "Дата выдачи", documentGivenDatePicker);
            row("Параллель", classTypeComboBox, "", new Label());
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { addButton, saveEditedButton, removeButton, saveButton });
            Controls.Add(grid);
            Controls.Add(buttons);
            Controls.Add(form);

            errorProvider.BindControl("Family", familyTextBox);
            errorProvider.BindControl("Name", nameTextBox);
            errorProvider.BindControl("Surname", surnameTextBox);
            errorProvider.BindControl("Birthdate", birthdatePicker);
            errorProvider.BindControl("Sex", sexComboBox);
            errorProvider.BindControl("ClassType", classTypeComboBox);
            errorProvider.BindControl("DocumentType", documentTypeComboBox);
            errorProvider.BindControl("DocumentNumber", documentNumberTextBox);
            errorProvider.BindControl("DocumentSeria", documentSeriaTextBox);

            addButton.Click += (sender, e) => FormFields.Raise(this, AddNewStudentClick);
            saveEditedButton.Click += (sender, e) => FormFields.Raise(this, SaveEditedStundentClick);
            saveButton.Click += (sender, e) => FormFields.Raise(this, SaveStudentsClick);
            removeButton.Click += (sender, e) =>
                {
                    if (RemoveStudentClick != null)
                        RemoveStudentClick(this, new EventArgs<IList<DtoNewStudent>>(grid.SelectedItems<DtoNewStudent>()));
                };
            grid.CellDoubleClick += (sender, e) =>
                {
                    if (e.RowIndex >= 0 && EditNewStudentClick != null)
                        EditNewStudentClick(this, new EventArgs<DtoNewStudent>((DtoNewStudent)grid.DataSource[e.RowIndex]));
                };
            Presenter = new NewStudentsViewPresenter(this);
        }

        /// <summary>
        /// The command shows the view by its id without loading it, so the form fills its lists
        /// when it is first shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Presenter.LoadDocument(null);
        }

        private static TextBox box()
        {
            return new TextBox { Width = 200 };
        }

        private static ComboBox combo()
        {
            return new ComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        }

        private void row(string leftCaption, Control left, string rightCaption, Control right)
        {
            int top = 8 + 26 * rows++;
            FormFields.Field(form, top, 10, leftCaption, 140, left);
            FormFields.Field(form, top, 370, rightCaption, 470, right);
        }

        private static void setList(ComboBox comboBox, System.Collections.IEnumerable list)
        {
            comboBox.Items.Clear();
            foreach (var item in list) comboBox.Items.Add(item);
            comboBox.DisplayMember = "Text";
        }

        /// <summary>
        /// The key of the chosen dictionary entry, or null.
        /// </summary>
        private static object key(ComboBox comboBox)
        {
            var item = comboBox.SelectedItem;
            return item == null ? null : item.GetType().GetProperty("Key").GetValue(item, null);
        }

        private static void select(ComboBox comboBox, object value)
        {
            comboBox.SelectedIndex = -1;
            foreach (var item in comboBox.Items)
            {
                if (Equals(item.GetType().GetProperty("Key").GetValue(item, null), value)) comboBox.SelectedItem = item;
            }
        }

        public event EventHandler<EventArgs> SaveStudentsClick;
        public event EventHandler<EventArgs> AddNewStudentClick;
        public event EventHandler<EventArgs<IList<DtoNewStudent>>> RemoveStudentClick;
        public event EventHandler<EventArgs<DtoNewStudent>> EditNewStudentClick;
        public event EventHandler<EventArgs> SaveEditedStundentClick;

        public CitizenshipType CitizenshipType
        {
            get { return (CitizenshipType)citizenshipComboBox.SelectedItem; }
            set { citizenshipComboBox.SelectedItem = value; }
        }

        public IList<CitizenshipType> CitizenshipTypeList
        {
            set { setList(citizenshipComboBox, value); }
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
            get { return (DocumentType?)key(documentTypeComboBox); }
            set { select(documentTypeComboBox, value); }
        }

        public IList<DocumentTypeEx> DocumentTypes
        {
            set { setList(documentTypeComboBox, value); }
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
            get { return documentGivenDatePicker.Value; }
            set { documentGivenDatePicker.Value = value; }
        }

        public DateTime? Birthdate
        {
            get { return birthdatePicker.Value; }
            set { birthdatePicker.Value = value; }
        }

        public string Birthplace
        {
            get { return birthplaceTextBox.Text; }
            set { birthplaceTextBox.Text = value; }
        }

        public Sex? Sex
        {
            get { return (Sex?)sexComboBox.SelectedItem; }
            set { sexComboBox.SelectedItem = value; }
        }

        public ClassType? ClassType
        {
            get { return (ClassType?)key(classTypeComboBox); }
            set { select(classTypeComboBox, value); }
        }

        public IList<ClassTypeEx> ClassTypes
        {
            set { setList(classTypeComboBox, value); }
        }

        public LanguageType LanguageType
        {
            get { return (LanguageType)languageComboBox.SelectedItem; }
            set { languageComboBox.SelectedItem = value; }
        }

        public IList<LanguageType> LanguageTypes
        {
            set { setList(languageComboBox, value); }
        }

        public bool IsDirty { get; set; }

        public BindingList<DtoNewStudent> StudentList
        {
            set { grid.DataSource = new BODataSource<DtoNewStudent>(value, style); }
        }

        public ClassDisplayStyle Style
        {
            set { style = value; }
        }

        public bool AskForOverwriteData()
        {
            return MessageBox.Show("Заменить введенные данные?", "Новые ученики", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        public void CleanView()
        {
            foreach (var textBox in new[] { lkNumberTextBox, familyTextBox, nameTextBox, surnameTextBox, birthplaceTextBox, documentSeriaTextBox, documentNumberTextBox, documentGivenByTextBox })
            {
                textBox.Text = string.Empty;
            }
            foreach (var comboBox in new[] { sexComboBox, classTypeComboBox, citizenshipComboBox, languageComboBox, documentTypeComboBox })
            {
                comboBox.SelectedIndex = -1;
            }
            birthdatePicker.Value = null;
            documentGivenDatePicker.Value = null;
            Errors = new Spring.Validation.ValidationErrors();
        }

        public bool IsSaveEditedStudentEnabled
        {
            get { return saveEditedButton.Enabled; }
            set { saveEditedButton.Enabled = value; }
        }

        public void ShowDuplicateStudentMessage()
        {
            MessageBox.Show("Такой ученик уже есть в списке", "Новые ученики");
        }
    }
}
