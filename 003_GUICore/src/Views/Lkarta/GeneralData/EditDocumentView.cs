/*
 * Builds the identity-document dialog: five labelled editors in one column, each bound to an error
 * key named after the property it backs, with every change passed to FireValidate. When
 * App.IsRuning is true, the presenter is fetched from Spring's application context under the name
 * the constructor receives, with this view as its constructor argument. Otherwise the constructor
 * sets no presenter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Controls;
using GUI.Core.Documents;
using Spring.Context.Support;
using Spring.WinForms;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.Lkarta.GeneralData
{
    /// <summary>
    /// Dialog for one identity document. Its presenter is the configured object named by the
    /// subclass, made with this view.
    /// </summary>
    public class EditDocumentView : EditableDocumentView, IEditDocumentView
    {
        private readonly TextBox documentNameTextBox = new TextBox { Width = 250 };
        private readonly TextBox seriaTextBox = new TextBox { Width = 100 };
        private readonly TextBox numberTextBox = new TextBox { Width = 150 };
        private readonly TextBox givenByTextBox = new TextBox { Width = 250 };
        private readonly NullableDateTimePicker givenDatePicker = new NullableDateTimePicker { Width = 150 };

        public EditDocumentView(string presenterName)
        {
            Size = new Size(400, 170);
            FormFields.Column(this, 120, "Документ", documentNameTextBox, "Серия", seriaTextBox, "Номер", numberTextBox,
                              "Кем выдан", givenByTextBox, "Дата выдачи", givenDatePicker);
            errorProvider.BindControl("DocumentName", documentNameTextBox);
            errorProvider.BindControl("Seria", seriaTextBox);
            errorProvider.BindControl("Number", numberTextBox);
            errorProvider.BindControl("GivenBy", givenByTextBox);
            errorProvider.BindControl("GivenDate", givenDatePicker);
            FormFields.OnChange(FireValidate, documentNameTextBox, seriaTextBox, numberTextBox, givenByTextBox, givenDatePicker);
            if (App.IsRuning)
            {
                // The named object must accept this view as its constructor argument and must be a
                // Document, or the cast fails.
                Presenter = (Document)ContextRegistry.GetContext().GetObject(presenterName, new object[] { this });
            }
        }

        /// <summary>
        /// Leaves the document name box alone. Its lock is set through DocumentNameReadOnly,
        /// because the name stays fixed for every kind but Other even when the rest can be edited.
        /// </summary>
        public new bool ReadOnly
        {
            set
            {
                foreach (var box in new[] { seriaTextBox, numberTextBox, givenByTextBox })
                {
                    box.ReadOnly = value;
                }
                // The date picker is disabled, because it is not switched through a read-only flag
                // as the text boxes are.
                givenDatePicker.Enabled = !value;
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

        public string GivenBy
        {
            get { return givenByTextBox.Text; }
            set { givenByTextBox.Text = value; }
        }

        public DateTime? GivenDate
        {
            get { return givenDatePicker.Value; }
            set { givenDatePicker.Value = value; }
        }

        public string DocumentName
        {
            get { return documentNameTextBox.Text; }
            set { documentNameTextBox.Text = value; }
        }

        public bool DocumentNameReadOnly
        {
            set { documentNameTextBox.ReadOnly = value; }
        }
    }
}
