using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Qualification
{
    /// <summary>
    /// Editor of one qualification upgrade of the worker card: its kind and institution, the
    /// period, the document received and the order it rests on.
    /// </summary>
    public class EditQualificationUpgradeView : EditableDocumentView, IEditQualificationUpgradeView
    {
        private readonly ComboBox upgradeTypeComboBox = FormFields.Combo();
        private readonly ComboBox institutionComboBox = FormFields.Combo();
        private readonly DateTimePicker periodBeginPicker = FormFields.Date();
        private readonly DateTimePicker periodEndPicker = FormFields.Date();
        private readonly ComboBox documentTypeComboBox = FormFields.Combo();
        private readonly TextBox documentSeriaTextBox = FormFields.Text();
        private readonly TextBox documentNumberTextBox = FormFields.Text();
        private readonly DateTimePicker documentDatePicker = FormFields.Date();
        private readonly ComboBox reasonDocumentTypeComboBox = FormFields.Combo();
        private readonly TextBox reasonNumberTextBox = FormFields.Text();
        private readonly DateTimePicker reasonDatePicker = FormFields.Date();

        public EditQualificationUpgradeView()
        {
            FormFields.Rows(this, "Вид повышения квалификации", upgradeTypeComboBox, "Учебное заведение", institutionComboBox,
                             "Начало", periodBeginPicker, "Окончание", periodEndPicker, "Документ", documentTypeComboBox,
                             "Серия", documentSeriaTextBox, "Номер", documentNumberTextBox, "Дата выдачи", documentDatePicker,
                             "Основание", reasonDocumentTypeComboBox, "Номер основания", reasonNumberTextBox,
                             "Дата основания", reasonDatePicker);
            errorProvider.BindControl("UpgradeType", upgradeTypeComboBox);
            errorProvider.BindControl("Institution", institutionComboBox);
            errorProvider.BindControl("Period.BeginDate", periodBeginPicker);
            errorProvider.BindControl("Period.EndDate", periodEndPicker);
            errorProvider.BindControl("DocumentType", documentTypeComboBox);
            errorProvider.BindControl("Document.Number", documentNumberTextBox);
            FormFields.OnChange(FireValidate, upgradeTypeComboBox, institutionComboBox, periodBeginPicker, periodEndPicker, documentTypeComboBox,
                                 documentSeriaTextBox, documentNumberTextBox, documentDatePicker, reasonDocumentTypeComboBox, reasonNumberTextBox, reasonDatePicker);
            Presenter = new EditQualificationUpgradeViewPresenter(this);
        }

        public IList<UpgradeType> UpgradeTypes
        {
            set { upgradeTypeComboBox.DataSource = value; }
        }

        public UpgradeType UpgradeType
        {
            get { return (UpgradeType) upgradeTypeComboBox.SelectedItem; }
            set { upgradeTypeComboBox.SelectedItem = value; }
        }

        public IList<UpgOrganisationType> Institutions
        {
            set { institutionComboBox.DataSource = value; }
        }

        public UpgOrganisationType Institution
        {
            get { return (UpgOrganisationType) institutionComboBox.SelectedItem; }
            set { institutionComboBox.SelectedItem = value; }
        }

        public IList<EducationDocumentType> DocumentTypes
        {
            set { documentTypeComboBox.DataSource = value; }
        }

        public EducationDocumentType DocumentType
        {
            get { return (EducationDocumentType) documentTypeComboBox.SelectedItem; }
            set { documentTypeComboBox.SelectedItem = value; }
        }

        public string DocumentNumber
        {
            get { return documentNumberTextBox.Text; }
            set { documentNumberTextBox.Text = value; }
        }

        public DateTime? DocumentDate
        {
            get { return FormFields.GetDate(documentDatePicker); }
            set { FormFields.SetDate(documentDatePicker, value); }
        }

        public string DocumentSeria
        {
            get { return documentSeriaTextBox.Text; }
            set { documentSeriaTextBox.Text = value; }
        }

        public DateTime? PeriodBeginDate
        {
            get { return FormFields.GetDate(periodBeginPicker); }
            set { FormFields.SetDate(periodBeginPicker, value); }
        }

        public DateTime? PeriodEndDate
        {
            get { return FormFields.GetDate(periodEndPicker); }
            set { FormFields.SetDate(periodEndPicker, value); }
        }

        public string ReasonNumber
        {
            get { return reasonNumberTextBox.Text; }
            set { reasonNumberTextBox.Text = value; }
        }

        public DateTime? ReasonDate
        {
            get { return FormFields.GetDate(reasonDatePicker); }
            set { FormFields.SetDate(reasonDatePicker, value); }
        }

        public IList<ReasonDocumentType> ReasonDocumentTypes
        {
            set { reasonDocumentTypeComboBox.DataSource = value; }
        }

        public ReasonDocumentType ReasonDocumentType
        {
            get { return (ReasonDocumentType) reasonDocumentTypeComboBox.SelectedItem; }
            set { reasonDocumentTypeComboBox.SelectedItem = value; }
        }
    }
}
