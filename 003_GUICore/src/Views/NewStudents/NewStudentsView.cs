/*
 * Lays out the new-pupil form on the generic new-persons view, with two label/field pairs per row.
 * It binds the validated fields to the error provider and hands five actions to the base view,
 * which raises them as this view's events. The presenter is created in the constructor but fills
 * the lists and entries only when the view is first loaded. Choice lists are set through setList
 * and read through key and select, and the pending entries arrive as a binding list. CleanView
 * empties the form for the next pupil, including selections and error marks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using Spring.WinForms.Events;

namespace GUI.Core.Views.NewStudents
{
    /// <summary>
    /// Entry of new pupils: the form on top, the entries not yet saved below. A double click on an
    /// entry loads it back into the form for correction.
    /// </summary>
    public class NewStudentsView : NewPersonsView<DtoNewStudent>, INewStudentsView
    {
        /// <summary>
        /// LkNumber reads and writes this box's text directly.
        /// </summary>
        private readonly TextBox lkNumberTextBox = new TextBox { Width = 200 };
        private readonly ComboBox classTypeComboBox = FormFields.Combo(200);
        private readonly ComboBox languageComboBox = FormFields.Combo(200);

        public NewStudentsView() : base("Новые ученики", true)
        {
            saveEditedButton.Text = "Исправить";
            grid.AllowUserToAddRows = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            rowByIndex = true;
            itemLists = true;
            rowTop = 8;
            columns = new[] { 10, 140, 370, 470 };
            row("Номер личного дела", lkNumberTextBox, "Гражданство", citizenshipComboBox);
            row("Фамилия", familyTextBox, "Родной язык", languageComboBox);
            row("Имя", nameTextBox, "Документ", documentTypeComboBox);
            row("Отчество", surnameTextBox, "Серия", documentSeriaTextBox);
            row("Дата рождения", birthdatePicker, "Номер", documentNumberTextBox);
            row("Место рождения", birthplaceTextBox, "Кем выдан", documentGivenByTextBox);
            row("Пол", sexComboBox, "Дата выдачи", documentGivenDatePicker);
            // row always takes two label/field pairs, so the last row, which has only the
            // parallel, gets an empty caption and a blank label as its second pair.
            row("Параллель", classTypeComboBox, "", new Label());

            // Only these property names mark a field; the personal-file number, citizenship,
            // language, birthplace and issuing fields have no error binding here.
            errorProvider.BindControl("Family", familyTextBox);
            errorProvider.BindControl("Name", nameTextBox);
            errorProvider.BindControl("Surname", surnameTextBox);
            errorProvider.BindControl("Birthdate", birthdatePicker);
            errorProvider.BindControl("Sex", sexComboBox);
            errorProvider.BindControl("ClassType", classTypeComboBox);
            errorProvider.BindControl("DocumentType", documentTypeComboBox);
            errorProvider.BindControl("DocumentNumber", documentNumberTextBox);
            errorProvider.BindControl("DocumentSeria", documentSeriaTextBox);

            // The five handlers are positional: add, save the corrected entry, save all entries,
            // remove the selected entries as a list, and edit one entry.
            OnClicks(() => FormFields.Raise(this, AddNewStudentClick), () => FormFields.Raise(this, SaveEditedStundentClick),
                () => FormFields.Raise(this, SaveStudentsClick), items => Raise(RemoveStudentClick, items), item => Raise(EditNewStudentClick, item));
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

        public event EventHandler<EventArgs> SaveStudentsClick;
        public event EventHandler<EventArgs> AddNewStudentClick;
        public event EventHandler<EventArgs<IList<DtoNewStudent>>> RemoveStudentClick;
        public event EventHandler<EventArgs<DtoNewStudent>> EditNewStudentClick;
        public event EventHandler<EventArgs> SaveEditedStundentClick;

        public string LkNumber
        {
            get { return lkNumberTextBox.Text; }
            set { lkNumberTextBox.Text = value; }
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
            set { ShowEntries(value); }
        }

        public override void CleanView()
        {
            base.CleanView();
            // Each of the five lists goes back to no selection, so the next pupil starts with no
            // choices carried over.
            foreach (var comboBox in new[] { sexComboBox, classTypeComboBox, citizenshipComboBox, languageComboBox, documentTypeComboBox })
            {
                comboBox.SelectedIndex = -1;
            }
            // A fresh, empty error collection removes the marks left by the previous entry's
            // validation.
            Errors = new Spring.Validation.ValidationErrors();
        }

        public bool IsSaveEditedStudentEnabled
        {
            get { return saveEditedButton.Enabled; }
            set { saveEditedButton.Enabled = value; }
        }

        public void ShowDuplicateStudentMessage()
        {
            ShowMessage("Такой ученик уже есть в списке");
        }
    }
}
