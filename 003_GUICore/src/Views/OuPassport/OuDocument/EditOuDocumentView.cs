/*
 * A form for one OU document, with text boxes for who issued it, its series and number, and
 * nullable pickers for its issue and expiry dates. Each property reads or writes its control
 * directly, so the form keeps no copy of the data. The presenter created in the constructor moves
 * values between a DtoOuDocument and these properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Controls;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.OuPassport.OuDocument
{
    /// <summary>
    /// A document of an OU or a filial: who gave it, its series and number, its validity dates.
    /// </summary>
    public class EditOuDocumentView : EditableDocumentView, IEditOuDocumentView
    {
        private readonly TextBox givenByTextBox = new TextBox { Width = 260 };
        private readonly TextBox seriaTextBox = new TextBox { Width = 120 };
        private readonly TextBox numberTextBox = new TextBox { Width = 120 };
        /// <summary>
        /// The pickers' Value is a DateTime?, so an unset date reaches the presenter as null rather
        /// than as a default date.
        /// </summary>
        private readonly NullableDateTimePicker beginDatePicker = new NullableDateTimePicker { Width = 120 };
        private readonly NullableDateTimePicker endDatePicker = new NullableDateTimePicker { Width = 120 };

        public EditOuDocumentView()
        {
            Size = new Size(400, 160);
            // The arguments alternate between a caption and the control it captions, so a new
            // field needs both, in the order it should appear.
            FormFields.Column(this, 130, "Кем выдан", givenByTextBox, "Серия", seriaTextBox, "Номер", numberTextBox,
                              "Дата выдачи", beginDatePicker, "Действителен до", endDatePicker);
            // The presenter is created only after the fields exist, because it reads and writes
            // them through the properties below.
            Presenter = new EditOuDocumentViewPresenter(this);
        }

        public string GivenBy
        {
            get { return givenByTextBox.Text; }
            set { givenByTextBox.Text = value; }
        }

        public string SeriaDoc
        {
            get { return seriaTextBox.Text; }
            set { seriaTextBox.Text = value; }
        }

        public string NumberDoc
        {
            get { return numberTextBox.Text; }
            set { numberTextBox.Text = value; }
        }

        public DateTime? BeginDate
        {
            get { return beginDatePicker.Value; }
            set { beginDatePicker.Value = value; }
        }

        public DateTime? EndDate
        {
            get { return endDatePicker.Value; }
            set { endDatePicker.Value = value; }
        }
    }
}
