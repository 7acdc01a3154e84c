using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Qualification
{
    /// <summary>
    /// Editor of one retraining of the worker card: the specialization, the period, the document
    /// received and the order it rests on.
    /// </summary>
    public class EditRetrainingView : EditableDocumentView, IEditRetrainingView
    {
        private readonly TextBox specializationTextBox = FormFields.Text();
        private readonly DateTimePicker periodBeginPicker = FormFields.Date();
        private readonly DateTimePicker periodEndPicker = FormFields.Date();
        private readonly ComboBox documentTypeComboBox = FormFields.Combo();
        private readonly TextBox documentSeriaTextBox = FormFields.Text();
        private readonly TextBox documentNumberTextBox = FormFields.Text();
        private readonly DateTimePicker documentDatePicker = FormFields.Date();
        private readonly ComboBox reasonDocumentTypeComboBox = FormFields.Combo();
        private readonly TextBox reasonNumberTextBox = FormFields.Text();
        private readonly DateTimePicker reasonDatePicker = FormFields.Date();

        public EditRetrainingView()
        {
            FormFields.Rows(this, "Специализация", specializationTextBox, "Начало", periodBeginPicker, "Окончание", periodEndPicker,
                             "Документ", documentTypeComboBox, "Серия", documentSeriaTextBox, "Номер", documentNumberTextBox,
                             "Дата выдачи", documentDatePicker, "Основание", reasonDocumentTypeComboBox,
                             "Номер основания", reasonNumberTextBox, "Дата основания", reasonDatePicker);
            errorProvider.BindControl("Specialization", specializationTextBox);
            errorProvider.BindControl("Period.BeginDate", periodBeginPicker);
            errorProvider.BindControl("Period.EndDate", periodEndPicker);
            errorProvider.BindControl("RetrainingDocumentType", documentTypeComboBox);
            errorProvider.BindControl("Document.Number", documentNumberTextBox);
            FormFields.OnChange(FireValidate, specializationTextBox, periodBeginPicker, periodEndPicker, documentTypeComboBox, documentSeriaTextBox,
                                 documentNumberTextBox, documentDatePicker, reasonDocumentTypeComboBox, reasonNumberTextBox, reasonDatePicker);
            Presenter = new EditRetrainingViewPresenter(this);
        }

        public string Specialization
        {
            get { return specializationTextBox.Text; }
            set { specializationTextBox.Text = value; }
        }

        public IList<RetrainingDocumentType> RetrainingDocumentTypes
        {
            set { documentTypeComboBox.DataSource = value; }
        }

        public RetrainingDocumentType RetrainingDocumentType
        {
            get { return (RetrainingDocumentType) documentTypeComboBox.SelectedItem; }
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
