/*
 * Lays out the new-worker form on the generic new-persons view in eight rows of two label/field
 * pairs. It binds six validated fields to the error provider and hands five actions to the base
 * view, which raises them as this view's events. The presenter, created last in the constructor,
 * fills the choice lists and the workers' binding list through the write-only properties and reads
 * the form back through the getters. The correct button starts disabled and is switched through
 * IsSaveEditedWorkerEnabled, and the dirty flag is the underlying document's own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using Spring.WinForms.Events;

namespace GUI.Core.Views.NewWorkers
{
    /// <summary>
    /// New workers: the form for one worker above, the workers added so far below. A double-click
    /// on a row loads it into the form for editing.
    /// </summary>
    public class NewWorkersView : NewPersonsView<DtoNewWorker>, INewWorkersView
    {
        private readonly TextBox registryNumberTextBox = new TextBox { Width = 200 };
        private readonly ComboBox maritalStatusComboBox = FormFields.Combo(200);
        private readonly ComboBox educationComboBox = FormFields.Combo(200);
        private readonly CheckBox youngWorkerCheckBox = new CheckBox { AutoSize = true };

        public NewWorkersView() : base("КИАСУО", false)
        {
            overwriteQuestion = "Данные в форме будут заменены. Продолжить?";
            // Nothing is loaded for correction when the view opens, so the correct button starts
            // off.
            saveEditedButton.Enabled = false;
            form.Height = 250;
            rowStep = 28;
            // Only the fourth column offset changes; the other offsets keep their base values.
            columns[3] = 510;
            row("Фамилия", familyTextBox, "Табельный номер", registryNumberTextBox);
            row("Имя", nameTextBox, "Гражданство", citizenshipComboBox);
            row("Отчество", surnameTextBox, "Образование", educationComboBox);
            row("Пол", sexComboBox, "Семейное положение", maritalStatusComboBox);
            row("Дата рождения", birthdatePicker, "Место рождения", birthplaceTextBox);
            row("Документ", documentTypeComboBox, "Серия", documentSeriaTextBox);
            row("Номер", documentNumberTextBox, "Кем выдан", documentGivenByTextBox);
            row("Дата выдачи", documentGivenDatePicker, "Молодой специалист", youngWorkerCheckBox);

            errorProvider.BindControl("Family", familyTextBox);
            errorProvider.BindControl("Name", nameTextBox);
            errorProvider.BindControl("Sex", sexComboBox);
            errorProvider.BindControl("Birthdate", birthdatePicker);
            errorProvider.BindControl("RegistryNumber", registryNumberTextBox);
            errorProvider.BindControl("DocumentNumber", documentNumberTextBox);
            // Positional, in the same order as in NewStudentsView: add, save the corrected entry,
            // save all, remove a list of entries, and edit one entry.
            OnClicks(() => FormFields.Raise(this, AddNewWorkerClick), () => FormFields.Raise(this, SaveEditedWorkerClick),
                () => FormFields.Raise(this, SaveWorkersClick), items => Raise(RemoveWorkerClick, items), item => Raise(EditNewWorkerClick, item));
            Presenter = new NewWorkersViewPresenter(this);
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

        public MaritalStatusType MaritalStatusType
        {
            // Casts the selected item; the list binds the values themselves, with no display or
            // value member.
            get { return (MaritalStatusType) maritalStatusComboBox.SelectedItem; }
            set { maritalStatusComboBox.SelectedItem = value; }
        }

        public IList<MaritalStatusType> MaritalStatusTypeList
        {
            set { maritalStatusComboBox.DataSource = value; }
        }

        public EducationType? EducationType
        {
            get { return (EducationType?) key(educationComboBox); }
            set { select(educationComboBox, value); }
        }

        public IList<EducationTypeEx> EducationTypeList
        {
            set
            {
                // ValueMember is set before DataSource so the binding uses Key as the value from
                // the start.
                educationComboBox.ValueMember = "Key";
                educationComboBox.DataSource = value;
            }
        }

        public bool YoungWorker
        {
            get { return youngWorkerCheckBox.Checked; }
            set { youngWorkerCheckBox.Checked = value; }
        }

        public DocumentType? DocumentType
        {
            get { return (DocumentType?) key(documentTypeComboBox); }
            set { select(documentTypeComboBox, value); }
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
            set { ShowEntries(value); }
        }

        public bool IsSaveEditedWorkerEnabled
        {
            get { return saveEditedButton.Enabled; }
            set { saveEditedButton.Enabled = value; }
        }

        public bool IsDirty
        {
            // Reads and writes the document's flag, so the view and the document share one dirty
            // state.
            get { return Document.IsDirty; }
            set { Document.IsDirty = value; }
        }

        public override void CleanView()
        {
            base.CleanView();
            // Only sex, education and document type are cleared; citizenship and marital status
            // keep their selection, and the young-specialist box is unchecked below.
            foreach (var comboBox in new[] { sexComboBox, educationComboBox, documentTypeComboBox })
                comboBox.SelectedIndex = -1;
            YoungWorker = false;
        }
    }
}
