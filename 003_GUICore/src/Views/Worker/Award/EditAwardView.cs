/*
 * Lays out the award fields as caption and control pairs and ties five of them to validation error
 * names. Every field change calls FireValidate. A change of the award type combo also raises
 * AwardTypeChanged for whoever handles it. The properties map the combos to the selected item or
 * key, the text boxes to strings and the pickers to nullable dates through FormFields. The
 * presenter is created last, after every control and handler exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Award
{
    /// <summary>
    /// Editor of one award of the worker card: its kind and sub-kind (the sub-kinds follow the
    /// kind chosen), its date and the document that confers it.
    /// </summary>
    public class EditAwardView : EditableDocumentView, IEditAwardView
    {
        private readonly ComboBox awardTypeComboBox = FormFields.Combo();
        private readonly ComboBox awardSubTypeComboBox = FormFields.Combo();
        private readonly DateTimePicker awardDatePicker = FormFields.Date();
        private readonly TextBox documentNameTextBox = FormFields.Text();
        private readonly TextBox documentSeriaTextBox = FormFields.Text();
        private readonly TextBox documentNumberTextBox = FormFields.Text();
        private readonly DateTimePicker documentDatePicker = FormFields.Date();

        public EditAwardView()
        {
            // Captions and controls alternate, each caption followed by the control of its row, in
            // display order.
            FormFields.Rows(this, "Вид награды", awardTypeComboBox, "Награда", awardSubTypeComboBox, "Дата награждения", awardDatePicker,
                             "Документ", documentNameTextBox, "Серия", documentSeriaTextBox, "Номер", documentNumberTextBox,
                             "Дата документа", documentDatePicker);
            // The names are the keys validation reports errors under. Series and document date
            // have no binding, so errors for them show on no control.
            errorProvider.BindControl("AwardType", awardTypeComboBox);
            errorProvider.BindControl("AwardSubType", awardSubTypeComboBox);
            errorProvider.BindControl("AwardDate", awardDatePicker);
            errorProvider.BindControl("DocumentName", documentNameTextBox);
            errorProvider.BindControl("DocumentNumber", documentNumberTextBox);
            // SelectedIndexChanged also fires when the selection is changed from code, such as by
            // the WorkerAwardType setter or by a new DataSource. A null check skips the raise when
            // nobody subscribed.
            awardTypeComboBox.SelectedIndexChanged += (sender, e) => { if (AwardTypeChanged != null) AwardTypeChanged(this, e); };
            FormFields.OnChange(FireValidate, awardTypeComboBox, awardSubTypeComboBox, awardDatePicker, documentNameTextBox,
                                 documentSeriaTextBox, documentNumberTextBox, documentDatePicker);
            Presenter = new EditAwardViewPresenter(this);
        }

        public WorkerAwardType? WorkerAwardType
        {
            // Index -1 means nothing is chosen and gives null. Otherwise SelectedValue is the Key
            // of the chosen WorkerAwardTypeEx, since ValueMember is "Key".
            get { return awardTypeComboBox.SelectedIndex < 0 ? null : (WorkerAwardType?) awardTypeComboBox.SelectedValue; }
            set
            {
                // Null clears the selection by index instead of searching for a null value.
                if (value == null)
                    awardTypeComboBox.SelectedIndex = -1;
                else
                    awardTypeComboBox.SelectedValue = value;
            }
        }

        public IList<WorkerAwardTypeEx> WorkerAwardList
        {
            set
            {
                // ValueMember is set before DataSource, so SelectedValue reads the Key from the
                // first binding on.
                awardTypeComboBox.ValueMember = "Key";
                awardTypeComboBox.DataSource = value;
            }
        }

        public WorkerAwardSubType WorkerAwardSubType
        {
            get { return (WorkerAwardSubType) awardSubTypeComboBox.SelectedItem; }
            set { awardSubTypeComboBox.SelectedItem = value; }
        }

        public IList<WorkerAwardSubType> WorkerAwardSubList
        {
            set { awardSubTypeComboBox.DataSource = value; }
        }

        public DateTime? AwardDate
        {
            // Both award and document dates go through the FormFields helpers, which turn the
            // picker into a nullable date and back.
            get { return FormFields.GetDate(awardDatePicker); }
            set { FormFields.SetDate(awardDatePicker, value); }
        }

        public string DocumentName
        {
            get { return documentNameTextBox.Text; }
            set { documentNameTextBox.Text = value; }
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

        public string DocumentNumber
        {
            get { return documentNumberTextBox.Text; }
            set { documentNumberTextBox.Text = value; }
        }

        public event EventHandler AwardTypeChanged;
    }
}
