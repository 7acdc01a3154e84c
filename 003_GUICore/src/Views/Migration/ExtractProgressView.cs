/*
 * A progress window for a database extract, driven by its presenter. After the view loads it
 * raises OnShow; its single button raises Abort and then closes the hosting form, whatever text it
 * shows. The presenter sets the file label, the percent, the log and the button text, and asks for
 * the target file through a save dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Migration
{
    /// <summary>
    /// The extract of a database below this server: the file it goes to, progress, log and one
    /// button that stops the extract and closes the window.
    /// </summary>
    public class ExtractProgressView : DocumentViewBase, IExtractProgressView
    {
        private readonly Label fileLabel = new Label { Location = new Point(10, 10), Size = new Size(460, 20) };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(10, 35), Size = new Size(460, 20), Maximum = 100 };
        private readonly TextBox logTextBox = new TextBox { Location = new Point(10, 60), Size = new Size(460, 150), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button button = new Button { Location = new Point(370, 220), Size = new Size(100, 25) };

        public ExtractProgressView()
        {
            Size = new Size(480, 255);
            Controls.AddRange(new Control[] { fileLabel, progressBar, logTextBox, button });
            button.Click += (sender, e) =>
            {
                // Abort runs before the form closes, so the presenter's handler runs while the
                // window still exists.
                if (Abort != null) Abort();
                var form = FindForm();
                if (form != null) form.Close();
            };
            Presenter = new ExtractProgressViewPresenter(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // BeginInvoke posts OnShow to the message queue, so it runs after loading has finished
            // rather than inside OnLoad.
            if (OnShow != null) BeginInvoke(OnShow);
        }

        public event Action Abort;
        public event Action OnShow;

        public string Filename
        {
            set { fileLabel.Text = value; }
        }

        public double Percent
        {
            // Clamped to the bar's 0–100 range and truncated: 37.8 shows as 37, 120 as 100 and -5
            // as 0.
            set { progressBar.Value = (int) Math.Max(0, Math.Min(100, value)); }
        }

        public string[] Log
        {
            // Replaces the whole log. The trailing newline makes text added later by AppendLog
            // start on its own line, and an empty array clears the box.
            set { logTextBox.Text = value.Length == 0 ? string.Empty : string.Join(Environment.NewLine, value) + Environment.NewLine; }
        }

        public string ButtonText
        {
            set { button.Text = value; }
        }

        /// <summary>
        /// Null when the user cancels.
        /// </summary>
        public string AskFilename()
        {
            using (var dialog = new SaveFileDialog { Title = "Файл выгрузки", Filter = "Выгрузка базы|*.*" })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        public void AppendLog(string message)
        {
            logTextBox.AppendText(message + Environment.NewLine);
        }
    }
}
