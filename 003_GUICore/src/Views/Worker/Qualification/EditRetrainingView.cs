/*
 * Lays out the retraining fields as captioned rows, ties some of them to validation keys, and
 * revalidates after any edit. The specialization and the retraining document type are read and
 * written straight through their own controls. The period, document and reason fields come from
 * the base editor and are only placed and wired here.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;

namespace GUI.Core.Views.Worker.Qualification
{
    /// <summary>
    /// Editor of one retraining of the worker card: the specialization, the period, the document
    /// received and the order it rests on.
    /// </summary>
    public class EditRetrainingView : EditQualificationDocumentView, IEditRetrainingView
    {
        private readonly TextBox specializationTextBox = FormFields.Text();
        private readonly ComboBox documentTypeComboBox = FormFields.Combo();

        public EditRetrainingView()
        {
            // Captions and controls alternate in one argument list, caption first, so a new field
            // is added as a pair in the position where its row should appear.
            FormFields.Rows(this, "Специализация", specializationTextBox, "Начало", periodBeginPicker, "Окончание", periodEndPicker,
                             "Документ", documentTypeComboBox, "Серия", documentSeriaTextBox, "Номер", documentNumberTextBox,
                             "Дата выдачи", documentDatePicker, "Основание", reasonDocumentTypeComboBox,
                             "Номер основания", reasonNumberTextBox, "Дата основания", reasonDatePicker);
            // Only five fields are tied to validation keys, named as property paths of the edited
            // object; the series, issue date and reason fields get no error mark here.
            errorProvider.BindControl("Specialization", specializationTextBox);
            errorProvider.BindControl("Period.BeginDate", periodBeginPicker);
            errorProvider.BindControl("Period.EndDate", periodEndPicker);
            errorProvider.BindControl("RetrainingDocumentType", documentTypeComboBox);
            errorProvider.BindControl("Document.Number", documentNumberTextBox);
            // Every input, bound to a key or not, triggers FireValidate, so validation runs after
            // each edit.
            FormFields.OnChange(FireValidate, specializationTextBox, periodBeginPicker, periodEndPicker, documentTypeComboBox, documentSeriaTextBox,
                                 documentNumberTextBox, documentDatePicker, reasonDocumentTypeComboBox, reasonNumberTextBox, reasonDatePicker);
            // The presenter is created last, after every control exists and is wired.
            Presenter = new EditRetrainingViewPresenter(this);
        }

        public string Specialization
        {
            get { return specializationTextBox.Text; }
            set { specializationTextBox.Text = value; }
        }

        public IList<RetrainingDocumentType> RetrainingDocumentTypes
        {
            // Write-only: the presenter supplies the list, and the combo box shows its items as
            // the choices.
            set { documentTypeComboBox.DataSource = value; }
        }

        public RetrainingDocumentType RetrainingDocumentType
        {
            get { return (RetrainingDocumentType) documentTypeComboBox.SelectedItem; }
            set { documentTypeComboBox.SelectedItem = value; }
        }
    }
}
