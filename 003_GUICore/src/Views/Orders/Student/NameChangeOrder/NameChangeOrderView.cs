/*
 * Edits a name change order in a seven-row form: three name fields, the application date, the
 * position and name of whoever received it, and the new document's type, above an embedded
 * EditStudentDocumentView. NameChangeOrderViewPresenter is created in the constructor and reaches
 * the embedded view through EditDocumentDocument. Text and date edits ask for validation; a
 * document type change only raises DocumentTypeChanged. Read-only mode disables every control
 * except labels, the embedded view included.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using VelneLin.NullableControls.Windows;
using GUI.Core.Controls;
using GUI.Core.Documents;
using GUI.Core.Views.Orders.Other.ArbitraryOrder;
using VelneLin;

namespace GUI.Core.Views.Orders.Student.NameChangeOrder
{
    /// <summary>
    /// The name change order's data: the pupil's new name, the new document, when and to whom the
    /// application was submitted.
    /// </summary>
    public class NameChangeOrderView : EditableDocumentView, INameChangeOrderView
    {
        private readonly TextBox familyTextBox = new TextBox();
        private readonly TextBox nameTextBox = new TextBox();
        private readonly TextBox surnameTextBox = new TextBox();
        private readonly NullableDateTimePicker submitDatePicker = new NullableDateTimePicker();
        private readonly TextBox workerPositionTextBox = new TextBox();
        private readonly TextBox workerFioTextBox = new TextBox();
        private readonly ComboBox documentTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly EditStudentDocumentView editDocumentView = new EditStudentDocumentView();

        public NameChangeOrderView()
        {
            AddField("Фамилия", familyTextBox, 0);
            AddField("Имя", nameTextBox, 1);
            AddField("Отчество", surnameTextBox, 2);
            AddField("Дата заявления", submitDatePicker, 3);
            AddField("Должность принявшего", workerPositionTextBox, 4);
            AddField("ФИО принявшего", workerFioTextBox, 5);
            AddField("Новый документ", documentTypeComboBox, 6);
            // Placed below the seventh row, 7 * 26 + 3 = 185 pixels from the top, the same offset
            // a row's control has.
            editDocumentView.Location = new Point(0, 7 * 26 + 3);
            Controls.Add(editDocumentView);
            // Height is 7 * 26 + 180 = 362: the seven rows plus room for the embedded view.
            Size = new Size(450, 7 * 26 + 180);
            Presenter = new NameChangeOrderViewPresenter(this);
            errorProvider.BindControl("NewFio.Family", familyTextBox);
            errorProvider.BindControl("NewFio.Name", nameTextBox);
            errorProvider.BindControl("SubmitDate", submitDatePicker);
            // documentTypeComboBox is left out, so its changes reach only DocumentTypeChanged.
            FormFields.OnChange(FireValidate, familyTextBox, nameTextBox, surnameTextBox, workerPositionTextBox, workerFioTextBox, submitDatePicker);
            documentTypeComboBox.SelectedIndexChanged += delegate
            {
                if (DocumentTypeChanged != null) DocumentTypeChanged(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// Rows are 26 pixels apart and each label sits 3 pixels lower than its control: for row 6
        /// the label is at y = 162 and the control at x = 160, y = 159, 250 wide.
        /// </summary>
        private void AddField(string caption, Control control, int row)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(3, row * 26 + 6), AutoSize = true });
            control.SetBounds(160, row * 26 + 3, 250, 20);
            Controls.Add(control);
        }

        public ClassDisplayStyle ListDisplayStyle
        {
            get { return ArbitraryOrderViewPresenter.StudentsListDisplayStyle; }
        }

        public string FioFamily
        {
            get { return familyTextBox.Text; }
            set { familyTextBox.Text = value; }
        }

        public string FioName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        public string FioSurname
        {
            get { return surnameTextBox.Text; }
            set { surnameTextBox.Text = value; }
        }

        public DateTime? SubmitDate
        {
            get { return submitDatePicker.Value; }
            set { submitDatePicker.Value = value; }
        }

        public string WorkerPosition
        {
            get { return workerPositionTextBox.Text; }
            set { workerPositionTextBox.Text = value; }
        }

        public string WorkerFio
        {
            get { return workerFioTextBox.Text; }
            set { workerFioTextBox.Text = value; }
        }

        public IEditableDocument EditDocumentDocument
        {
            // The embedded view's document, so the presenter can work with the new document
            // through it.
            get { return editDocumentView.Document; }
        }

        public DocumentType NewDocumentType
        {
            // With nothing selected this returns default(DocumentType), so an empty choice reads
            // the same as the type equal to that default.
            get { return documentTypeComboBox.SelectedItem == null ? default(DocumentType) : ((DocumentTypeEx)documentTypeComboBox.SelectedItem).Key; }
            // Picks the first item whose Key equals the value; with no match, or before
            // DocumentTypes is set, null is assigned and no type stays selected.
            set { documentTypeComboBox.SelectedItem = documentTypeComboBox.Items.Cast<DocumentTypeEx>().FirstOrDefault(t => t.Key == value); }
        }

        public IList<DocumentTypeEx> DocumentTypes
        {
            // Unlike the other lists in these views, the selection is not reset after binding.
            set { documentTypeComboBox.DataSource = value.ToList(); }
        }

        public event EventHandler DocumentTypeChanged;

        protected override void ReadOnlyChanged()
        {
            // Disables controls rather than making text boxes read-only; the embedded document
            // view is among Controls and is disabled as well.
            foreach (Control control in Controls) if (!(control is Label)) control.Enabled = !readOnly;
        }
    }
}
