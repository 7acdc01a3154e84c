using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.TimeView
{
    /// <summary>
    /// The clock dialog: a date and time to set, and a button that goes back to the server's time.
    /// </summary>
    public class TimeView : EditableDocumentView, ITimeView
    {
        private readonly DateTimePicker datePicker;
        private readonly DateTimePicker timePicker;

        public TimeView()
        {
            Size = new Size(400, 70);
            datePicker = new DateTimePicker { Format = DateTimePickerFormat.Long, Location = new Point(10, 10), Width = 250 };
            timePicker = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Location = new Point(270, 10), Width = 120 };
            var resetButton = new Button { Text = "Сбросить время", Location = new Point(10, 40), Width = 250 };
            resetButton.Click += resetButtonClick;
            Controls.AddRange(new Control[] { datePicker, timePicker, resetButton });
            Presenter = new TimeViewPresenter(this);
        }

        public DateTime DateTime
        {
            get { return datePicker.Value.Date + timePicker.Value.TimeOfDay; }
            set
            {
                datePicker.Value = value;
                timePicker.Value = value;
            }
        }

        public event EventHandler ResetTimeEvent;

        /// <summary>
        /// A reset needs no saving: the dialog closes with OK once the presenter has noted it.
        /// </summary>
        private void resetButtonClick(object sender, EventArgs e)
        {
            if (ResetTimeEvent != null) ResetTimeEvent(this, e);
            FindForm().DialogResult = DialogResult.OK;
        }
    }
}
