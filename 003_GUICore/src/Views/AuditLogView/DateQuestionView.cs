/*
 * Edits one optional date and calls FireValidate on every change, so the presenter, created last,
 * can check it. Errors reported under the name "Date" are shown at the picker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.AuditLogView
{
    /// <summary>
    /// Asks for one date; an unticked date is none.
    /// </summary>
    public class DateQuestionView : EditableDocumentView, IDateQuestionView
    {
        private readonly DateTimePicker datePicker = new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Location = new Point(10, 10), Width = 200 };

        public DateQuestionView()
        {
            Size = new Size(230, 40);
            Controls.Add(datePicker);
            errorProvider.BindControl("Date", datePicker);
            datePicker.ValueChanged += (sender, e) => FireValidate();
            Presenter = new DateQuestionViewPresenter(this);
        }

        public DateTime? Date
        {
            get { return datePicker.Checked ? datePicker.Value.Date : (DateTime?) null; }
            set
            {
                // Checked is set first. A null value only unticks the picker and leaves the date
                // it shows as it was.
                datePicker.Checked = value != null;
                if (value != null) datePicker.Value = value.Value;
            }
        }
    }
}
