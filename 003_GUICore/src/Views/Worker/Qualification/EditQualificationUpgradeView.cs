/*
 * Adds combos for the upgrade kind, the institution and the document type to the shared
 * qualification fields, and lays all of them out in one list of caption and control pairs. It
 * binds six fields to validation error names and sends the change of all eleven fields to
 * FireValidate. The presenter is created last, after the controls and handlers exist.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;

namespace GUI.Core.Views.Worker.Qualification
{
    /// <summary>
    /// Editor of one qualification upgrade of the worker card: its kind and institution, the
    /// period, the document received and the order it rests on.
    /// </summary>
    public class EditQualificationUpgradeView : EditQualificationDocumentView, IEditQualificationUpgradeView
    {
        /// <summary>
        /// These three combos belong to this view only; the period, document and reason controls
        /// come from the base class.
        /// </summary>
        private readonly ComboBox upgradeTypeComboBox = FormFields.Combo();
        private readonly ComboBox institutionComboBox = FormFields.Combo();
        private readonly ComboBox documentTypeComboBox = FormFields.Combo();

        public EditQualificationUpgradeView()
        {
            // Own and inherited controls mix freely here. The base field initializers run before
            // this constructor body, so the inherited controls already exist.
            FormFields.Rows(this, "Вид повышения квалификации", upgradeTypeComboBox, "Учебное заведение", institutionComboBox,
                             "Начало", periodBeginPicker, "Окончание", periodEndPicker, "Документ", documentTypeComboBox,
                             "Серия", documentSeriaTextBox, "Номер", documentNumberTextBox, "Дата выдачи", documentDatePicker,
                             "Основание", reasonDocumentTypeComboBox, "Номер основания", reasonNumberTextBox,
                             "Дата основания", reasonDatePicker);
            // The reason fields, series and issue date have no binding, so errors reported for
            // them show on no control. Dotted names such as "Period.BeginDate" follow the nesting
            // of the validated values.
            errorProvider.BindControl("UpgradeType", upgradeTypeComboBox);
            errorProvider.BindControl("Institution", institutionComboBox);
            errorProvider.BindControl("Period.BeginDate", periodBeginPicker);
            errorProvider.BindControl("Period.EndDate", periodEndPicker);
            errorProvider.BindControl("DocumentType", documentTypeComboBox);
            errorProvider.BindControl("Document.Number", documentNumberTextBox);
            // All eleven fields are watched, the unbound ones included, so any change validates
            // again.
            FormFields.OnChange(FireValidate, upgradeTypeComboBox, institutionComboBox, periodBeginPicker, periodEndPicker, documentTypeComboBox,
                                 documentSeriaTextBox, documentNumberTextBox, documentDatePicker, reasonDocumentTypeComboBox, reasonNumberTextBox, reasonDatePicker);
            Presenter = new EditQualificationUpgradeViewPresenter(this);
        }

        public IList<UpgradeType> UpgradeTypes
        {
            // The choice lists must be assigned before the matching selection properties, since a
            // new DataSource replaces the items the selection is matched against.
            set { upgradeTypeComboBox.DataSource = value; }
        }

        public UpgradeType UpgradeType
        {
            // Each selected item is cast straight to its dictionary type.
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
    }
}
