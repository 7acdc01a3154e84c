/*
 * Adds the preschool child's own fields to the shared new-person form: case number, group and
 * native language on the right, and a document type chosen by dictionary key. Each of the four
 * buttons and a double-click on a row raise one of five events, which NewKindersViewPresenter
 * handles. The view keeps no list of its own; it shows the BindingList the presenter sets. Both
 * dates are pickers with a check box, as the false passed to the base selects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using Spring.WinForms.Events;

namespace GUI.Core.Views.NewKinders
{
    /// <summary>
    /// New preschool children: the form for one child above, the children added so far below.
    /// A double-click on a row loads it into the form for editing.
    /// </summary>
    public class NewKindersView : NewPersonsView<DtoNewKinder>, INewKindersView
    {
        private readonly TextBox lkNumberTextBox = new TextBox { Width = 200 };
        private readonly ComboBox groupComboBox = FormFields.Combo(200);
        private readonly ComboBox languageComboBox = FormFields.Combo(200);

        /// <summary>
        /// The caption titles the view's messages; false selects check-box date pickers over
        /// null-able ones.
        /// </summary>
        public NewKindersView() : base("Дошкольники", false)
        {
            // Each row holds a left and a right pair, 26 pixels apart from a top of 5, so the
            // eighth row sits at 5 + 7 × 26 = 187, inside the 220-pixel form.
            row("Фамилия", familyTextBox, "Номер личного дела", lkNumberTextBox);
            row("Имя", nameTextBox, "Группа", groupComboBox);
            row("Отчество", surnameTextBox, "Гражданство", citizenshipComboBox);
            row("Пол", sexComboBox, "Родной язык", languageComboBox);
            row("Дата рождения", birthdatePicker, "Место рождения", birthplaceTextBox);
            row("Документ", documentTypeComboBox, "Серия", documentSeriaTextBox);
            row("Номер", documentNumberTextBox, "Кем выдан", documentGivenByTextBox);
            // The last row has nothing on its right.
            row("Дата выдачи", documentGivenDatePicker, null, null);

            // Only these six controls are bound to the error provider, by property name.
            errorProvider.BindControl("Family", familyTextBox);
            errorProvider.BindControl("Name", nameTextBox);
            errorProvider.BindControl("Sex", sexComboBox);
            errorProvider.BindControl("Birthdate", birthdatePicker);
            errorProvider.BindControl("Group", groupComboBox);
            errorProvider.BindControl("DocumentNumber", documentNumberTextBox);
            // Add, edit-save and save raise plain events; remove passes the grid's selected
            // children; a double-click passes the selected entry, since rowByIndex is left false
            // here.
            OnClicks(() => FormFields.Raise(this, AddNewStudentClick), () => FormFields.Raise(this, SaveEditedStundentClick),
                () => FormFields.Raise(this, SaveStudentsClick), items => Raise(RemoveStudentClick, items), item => Raise(EditNewStudentClick, item));
            Presenter = new NewKindersViewPresenter(this);
        }

        public event EventHandler<EventArgs> SaveStudentsClick;
        public event EventHandler<EventArgs> AddNewStudentClick;
        public event EventHandler<EventArgs<IList<DtoNewKinder>>> RemoveStudentClick;
        public event EventHandler<EventArgs<DtoNewKinder>> EditNewStudentClick;
        public event EventHandler<EventArgs> SaveEditedStundentClick;

        public string LkNumber
        {
            get { return lkNumberTextBox.Text; }
            set { lkNumberTextBox.Text = value; }
        }

        public DocumentType? DocumentType
        {
            // Reads the chosen item's Key property; it is null when nothing is chosen.
            get { return (DocumentType?) key(documentTypeComboBox); }
            // Clears the choice, then selects the item whose Key equals the value; a null or
            // unknown value leaves nothing selected.
            set { select(documentTypeComboBox, value); }
        }

        public IList<DocumentTypeEx> DocumentTypes
        {
            set
            {
                documentTypeComboBox.DataSource = value;
                // The entries are chosen and read by their Key, as key and select expect.
                documentTypeComboBox.ValueMember = "Key";
            }
        }

        public string Group
        {
            // Groups are plain strings, so nothing chosen reads as null.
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

        /// <summary>
        /// A plain flag; nothing in the view sets it.
        /// </summary>
        public bool IsDirty { get; set; }

        public BindingList<DtoNewKinder> StudentList
        {
            // The list is wrapped with the Style set at that moment, so Style must be set before
            // the list for it to apply.
            set { ShowEntries(value); }
        }

        public override void CleanView()
        {
            base.CleanView();
            // The base clears only the text boxes and dates; sex is cleared here, and the other
            // combos keep their choice.
            Sex = null;
        }

        public bool IsSaveEditedStudentEnabled
        {
            get { return saveEditedButton.Enabled; }
            set { saveEditedButton.Enabled = value; }
        }

        public void ShowDuplicateStudentMessage()
        {
            // Shown with the view's caption as its title.
            ShowMessage("Такой ребенок уже есть в списке");
        }
    }
}
