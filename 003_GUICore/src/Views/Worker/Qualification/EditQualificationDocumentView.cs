/*
 * Holds the fields that qualification document editors share: protected controls that a derived
 * view places in its own layout and hooks to validation and error names. The class has no
 * constructor, so it neither adds these controls to itself nor creates a presenter; a derived view
 * does both. The properties map text boxes to strings, pickers to nullable dates through
 * FormFields and the reason combo to its selected item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Qualification
{
    /// <summary>
    /// What the qualification upgrade and retraining editors share: the period, the document
    /// received and the order it rests on. Each editor places these fields among its own.
    /// </summary>
    public class EditQualificationDocumentView : EditableDocumentView
    {
        /// <summary>
        /// Protected readonly lets derived views lay out and bind these controls but never replace
        /// them.
        /// </summary>
        protected readonly DateTimePicker periodBeginPicker = FormFields.Date();
        protected readonly DateTimePicker periodEndPicker = FormFields.Date();
        protected readonly TextBox documentSeriaTextBox = FormFields.Text();
        protected readonly TextBox documentNumberTextBox = FormFields.Text();
        protected readonly DateTimePicker documentDatePicker = FormFields.Date();
        protected readonly ComboBox reasonDocumentTypeComboBox = FormFields.Combo();
        protected readonly TextBox reasonNumberTextBox = FormFields.Text();
        protected readonly DateTimePicker reasonDatePicker = FormFields.Date();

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
            // A new DataSource replaces the choices, so the list must be set before
            // ReasonDocumentType, or the selection has no item to match.
            set { reasonDocumentTypeComboBox.DataSource = value; }
        }

        public ReasonDocumentType ReasonDocumentType
        {
            // The selected item is cast straight to ReasonDocumentType.
            get { return (ReasonDocumentType) reasonDocumentTypeComboBox.SelectedItem; }
            set { reasonDocumentTypeComboBox.SelectedItem = value; }
        }
    }
}
