using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;
using VelneLin.NullableControls.Windows;

namespace GUI.Core.Views.OuPassport.OuDocument
{
    /// <summary>
    /// A document of an OU or a filial: who gave it, its series and number, its validity dates.
    /// </summary>
    public class EditOuDocumentView : EditableDocumentView, IEditOuDocumentView
    {
        private readonly TextBox givenByTextBox = new TextBox { Location = new Point(130, 10), Width = 260 };
        private readonly TextBox seriaTextBox = new TextBox { Location = new Point(130, 40), Width = 120 };
        private readonly TextBox numberTextBox = new TextBox { Location = new Point(130, 70), Width = 120 };
        private readonly NullableDateTimePicker beginDatePicker = new NullableDateTimePicker { Location = new Point(130, 100), Width = 120 };
        private readonly NullableDateTimePicker endDatePicker = new NullableDateTimePicker { Location = new Point(130, 130), Width = 120 };

        public EditOuDocumentView()
        {
            Size = new Size(400, 160);
            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = "Кем выдан", Location = new Point(10, 13), AutoSize = true }, givenByTextBox,
                                  new Label { Text = "Серия", Location = new Point(10, 43), AutoSize = true }, seriaTextBox,
                                  new Label { Text = "Номер", Location = new Point(10, 73), AutoSize = true }, numberTextBox,
                                  new Label { Text = "Дата выдачи", Location = new Point(10, 103), AutoSize = true }, beginDatePicker,
                                  new Label { Text = "Действителен до", Location = new Point(10, 133), AutoSize = true }, endDatePicker
                              });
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
