/*
 * Builds the insurance policy dialog: company, series, number, and the issue and expiry dates in
 * one column, each editor bound to an error key named after the property it backs. Changes to any
 * of the five editors are passed to FireValidate. The view makes its own presenter once the
 * controls are in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Controls;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    /// <summary>
    /// Dialog for the medical insurance policy.
    /// </summary>
    public class EditMedicalInsuranceView : EditableDocumentView, IEditMedicalInsuranceView
    {
        private readonly TextBox companyTextBox = new TextBox { Width = 230 };
        private readonly TextBox seriaTextBox = new TextBox { Width = 100 };
        private readonly TextBox numberTextBox = new TextBox { Width = 150 };
        private readonly NullableDateTimePicker dateOfIssuePicker = new NullableDateTimePicker { Width = 150 };
        private readonly NullableDateTimePicker expiryDatePicker = new NullableDateTimePicker { Width = 150 };

        public EditMedicalInsuranceView()
        {
            Size = new Size(400, 170);
            FormFields.Column(this, 140, "Страховая компания", companyTextBox, "Серия", seriaTextBox, "Номер", numberTextBox,
                              "Дата выдачи", dateOfIssuePicker, "Действителен до", expiryDatePicker);
            // Each key matches the name of the property its control backs, for example Number for
            // the number box.
            errorProvider.BindControl("Company", companyTextBox);
            errorProvider.BindControl("Seria", seriaTextBox);
            errorProvider.BindControl("Number", numberTextBox);
            errorProvider.BindControl("DateOfIssue", dateOfIssuePicker);
            errorProvider.BindControl("ExpiryDate", expiryDatePicker);
            FormFields.OnChange(FireValidate, companyTextBox, seriaTextBox, numberTextBox, dateOfIssuePicker, expiryDatePicker);
            // The presenter is made last, after the editors, bindings and handlers exist.
            Presenter = new EditMedicalInsuranceViewPresenter(this);
        }

        /// <summary>
        /// Hides the base ReadOnly with new, so it takes effect only when set through this class or
        /// its interface. The three text boxes become read-only, and the two date pickers are
        /// disabled.
        /// </summary>
        public new bool ReadOnly
        {
            set
            {
                foreach (var box in new[] { companyTextBox, seriaTextBox, numberTextBox })
                {
                    box.ReadOnly = value;
                }
                dateOfIssuePicker.Enabled = !value;
                expiryDatePicker.Enabled = !value;
            }
        }

        public string Number
        {
            get { return numberTextBox.Text; }
            set { numberTextBox.Text = value; }
        }

        public string Seria
        {
            get { return seriaTextBox.Text; }
            set { seriaTextBox.Text = value; }
        }

        public string Company
        {
            get { return companyTextBox.Text; }
            set { companyTextBox.Text = value; }
        }

        public DateTime? DateOfIssue
        {
            get { return dateOfIssuePicker.Value; }
            set { dateOfIssuePicker.Value = value; }
        }

        public DateTime? ExpiryDate
        {
            get { return expiryDatePicker.Value; }
            set { expiryDatePicker.Value = value; }
        }
    }
}
