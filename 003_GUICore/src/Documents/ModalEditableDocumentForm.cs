/*
 * Shows an editable view in a dialog with an OK and a Cancel button along the bottom, sized to the
 * view's own size plus the button strip. OK first lets the view push its pending edits, then saves
 * the document. SetTimer can hold OK disabled while a one-second timer counts down on its caption.
 */
using System;
using System.Windows.Forms;
using Contracts.Exceptions;
using GUI.Core.Services;

namespace GUI.Core.Documents
{
    /// <summary>
    /// Dialog around an editable view: OK saves the document and closes with DialogResult.OK; a
    /// save that fails validation keeps the dialog open. Cancel closes without saving.
    /// </summary>
    public class ModalEditableDocumentForm : Form
    {
        private readonly IEditableDocumentView view;
        private readonly Button okButton;
        private readonly Timer timer = new Timer { Interval = 1000 };
        /// <summary>
        /// Seconds still to wait before OK is enabled; only SetTimer sets it, and each tick lowers
        /// it by one.
        /// </summary>
        private int secondsLeft;

        public ModalEditableDocumentForm(IEditableDocumentView view)
        {
            this.view = view;
            var control = (Control) view;
            Text = view.GetActualTitle();
            ShowIcon = false;
            MinimizeBox = false;

            okButton = new Button { Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Cancel closes the modal dialog through its DialogResult without any handler, and as
            // CancelButton it also answers the Esc key.
            var cancelButton = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            okButton.Click += okButtonClick;
            CancelButton = cancelButton;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            buttons.Controls.Add(cancelButton);
            // Right-to-left flow puts Cancel, added first, at the far right, with OK to its left.
            buttons.Controls.Add(okButton);

            // Sized before the view is docked, so its designed size sets the client area, plus 35
            // pixels for the buttons.
            ClientSize = new System.Drawing.Size(control.Width, control.Height + buttons.Height);
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Controls.Add(buttons);

            timer.Tick += timerTick;
        }

        /// <summary>
        /// OK can be pressed only after the given number of seconds, which it counts down.
        /// </summary>
        public void SetTimer(int secs)
        {
            secondsLeft = secs;
            okButton.Enabled = false;
            okButton.Text = string.Format("OK ({0})", secondsLeft);
            timer.Start();
        }

        /// <summary>
        /// Example: SetTimer(3) shows "OK (3)", ticks then show "OK (2)" and "OK (1)", and the
        /// third tick stops the timer and enables OK. SetTimer(0) drops to -1 on the first tick and
        /// enables OK after one second.
        /// </summary>
        private void timerTick(object sender, EventArgs e)
        {
            secondsLeft--;
            if (secondsLeft > 0)
            {
                okButton.Text = string.Format("OK ({0})", secondsLeft);
                return;
            }
            timer.Stop();
            okButton.Text = "OK";
            okButton.Enabled = true;
        }

        private void okButtonClick(object sender, EventArgs e)
        {
            // Runs before the save so the view can move its edits into the document first.
            view.OnSaving();
            try
            {
                view.Document.SaveDocument();
            }
            catch (IxmenexValidationException)
            {
                // Leaving DialogResult unset keeps the dialog open for correction; exceptions of
                // other types leave the handler.
                return;
            }
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
