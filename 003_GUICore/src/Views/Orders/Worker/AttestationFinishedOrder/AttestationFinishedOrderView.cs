/*
 * Lays out the attestation order's fields for AttestationFinishedOrderViewPresenter. The presenter
 * fills the fields from the DTO and reads them back when it validates and saves. Workers' ratings
 * are not edited here but in the order's list, whose columns come from the presenter's
 * ListDisplayStyle. The presenter gets the list's errors through GridValidation and reports them
 * under "DtoAttestationOrderGrids". That key is bound to the "Работники" label, so list errors
 * appear beside it. Each field's change runs validation again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.Validation;
using GUI.Core.Controls;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.Orders.Worker.AttestationFinishedOrder
{
    /// <summary>
    /// The attestation finished order's data: the category given, the date, the charter's clause and
    /// the document it rests on. Each worker's rating is chosen in the order's list of workers; its
    /// errors are marked beside "Работники".
    /// </summary>
    public class AttestationFinishedOrderView : EditableDocumentView, IAttestationFinishedOrder
    {
        private readonly ComboBox qualificationComboBox = FormFields.Combo(250);
        private readonly DateTimePicker attestationDatePicker = FormFields.Date(250);
        private readonly TextBox ustavNumberTextBox = new TextBox { Width = 250 };
        private readonly TextBox reasonNumberTextBox = new TextBox { Width = 250 };
        private readonly DateTimePicker reasonDatePicker = FormFields.Date(250);
        private readonly Label workersLabel = new Label { Text = "разряды — в списке выше", Width = 250 };

        public AttestationFinishedOrderView()
        {
            // Captions and controls alternate in pairs, and the pairs appear top to bottom in this
            // order.
            FormFields.Column(this, 200, "Квалификационная категория", qualificationComboBox, "Дата аттестации", attestationDatePicker,
                "Пункт устава", ustavNumberTextBox, "Номер протокола", reasonNumberTextBox, "Дата протокола", reasonDatePicker,
                "Работники", workersLabel);
            Size = new Size(500, 200);
            Presenter = new AttestationFinishedOrderViewPresenter(this);
            errorProvider.BindControl("QualificationType", qualificationComboBox);
            errorProvider.BindControl("AttestationDate", attestationDatePicker);
            // The presenter's DoValidation puts every error of the workers' lines under this key.
            // That ties them to the label, since no field on this view holds the ratings.
            errorProvider.BindControl("DtoAttestationOrderGrids", workersLabel);
            qualificationComboBox.SelectedIndexChanged += delegate { FireValidate(); };
            // The combo is hooked on its own line above. The date pickers and text boxes are
            // hooked here.
            FormFields.OnChange(FireValidate, attestationDatePicker, ustavNumberTextBox, reasonNumberTextBox, reasonDatePicker);
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            // The cast holds because the constructor sets this presenter. Each read builds a new
            // style, and its "Разряд" column takes its choices from the presenter's
            // DictionaryService.
            get { return ((AttestationFinishedOrderViewPresenter)Presenter).ListDisplayStyle; }
        }

        public ErrorList GridValidation()
        {
            // The presenter builds this from its loaded DTO's lines, so it needs a loaded
            // document. Each message starts with the line's text and is filed under the line's id.
            return ((AttestationFinishedOrderViewPresenter)Presenter).GridErrors();
        }

        public string UstavNumber
        {
            get { return ustavNumberTextBox.Text; }
            set { ustavNumberTextBox.Text = value; }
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

        public DateTime? AttestationDate
        {
            get { return FormFields.GetDate(attestationDatePicker); }
            set { FormFields.SetDate(attestationDatePicker, value); }
        }

        public QualificationType QualificationType
        {
            // The value is null when nothing is selected.
            get { return qualificationComboBox.SelectedItem as QualificationType; }
            set { qualificationComboBox.SelectedItem = value; }
        }

        public IList<QualificationType> QualificationTypes
        {
            set
            {
                // Clearing the items drops the current selection. The presenter's
                // ReallyLoadDocument fills this list before it sets QualificationType; in the
                // other order, the chosen type would be lost.
                qualificationComboBox.Items.Clear();
                foreach (var type in value) qualificationComboBox.Items.Add(type);
            }
        }

        protected override void ReadOnlyChanged()
        {
            // Only the view's direct child controls are touched. Labels stay enabled so their
            // captions keep their normal look.
            foreach (Control control in Controls) if (!(control is Label)) control.Enabled = !readOnly;
        }
    }
}
