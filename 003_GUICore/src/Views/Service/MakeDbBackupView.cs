/*
 * Lays out the backup window with fixed-position controls and relays its two buttons to the Save
 * and Abort events for the presenter. The presenter drives the window through setters for
 * progress, log, button text and the enabled state of the save controls. The bottom button raises
 * Abort and then closes the hosting form. PartSize reads the typed size and accepts a comma or a
 * dot as the decimal separator.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Service
{
    /// <summary>
    /// The database backup: whether to split it into parts and their size in megabytes, the save
    /// button, progress, log and one button that stops the backup and closes the window.
    /// </summary>
    public class MakeDbBackupView : DocumentViewBase, IMakeDbBackupView
    {
        private readonly CheckBox splitCheckBox = new CheckBox { Text = "Разбить на части по (Мб)", Location = new Point(10, 10), AutoSize = true };
        private readonly TextBox partSizeTextBox = new TextBox { Location = new Point(200, 8), Width = 60, Text = "1" };
        private readonly Button saveButton = new Button { Text = "Сохранить...", Location = new Point(370, 6), Size = new Size(100, 25) };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(10, 40), Size = new Size(460, 20), Maximum = 100 };
        private readonly TextBox logTextBox = new TextBox { Location = new Point(10, 65), Size = new Size(460, 150), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        /// <summary>
        /// Has no fixed text; the presenter sets it through ButtonText, for example to close or to
        /// stop.
        /// </summary>
        private readonly Button button = new Button { Location = new Point(370, 225), Size = new Size(100, 25) };

        public MakeDbBackupView()
        {
            Size = new Size(480, 260);
            Controls.AddRange(new Control[] { splitCheckBox, partSizeTextBox, saveButton, progressBar, logTextBox, button });
            // Does nothing when no presenter has subscribed.
            saveButton.Click += (sender, e) => { if (Save != null) Save(); };
            button.Click += (sender, e) =>
            {
                // Abort runs before the window closes so the presenter can stop the server task
                // and close the open file first; FindForm is null when the view is not hosted in a
                // form.
                if (Abort != null) Abort();
                var form = FindForm();
                if (form != null) form.Close();
            };
            Presenter = new MakeDbBackupViewPresenter(this);
        }

        public int Percent
        {
            // ProgressBar.Value throws outside its range, so the value is clamped: 120 becomes 100
            // and -5 becomes 0.
            set { progressBar.Value = Math.Max(0, Math.Min(100, value)); }
        }

        public string[] Log
        {
            // An empty array clears the log; otherwise the lines are joined and a trailing newline
            // is added so that AppendLog continues on a new line.
            set { logTextBox.Text = value.Length == 0 ? string.Empty : string.Join(Environment.NewLine, value) + Environment.NewLine; }
        }

        public string ButtonText
        {
            set { button.Text = value; }
        }

        public bool Split
        {
            get { return splitCheckBox.Checked; }
            set { splitCheckBox.Checked = value; }
        }

        public double? PartSize
        {
            get
            {
                double size;
                // The comma is turned into a dot before an invariant-culture parse, so "1,5" gives
                // 1.5; text that does not parse gives null.
                return double.TryParse(partSizeTextBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out size)
                           ? size : (double?) null;
            }
        }

        public bool EnableSave
        {
            // One flag enables or disables the save button, the split checkbox and the size box
            // together.
            set { saveButton.Enabled = splitCheckBox.Enabled = partSizeTextBox.Enabled = value; }
        }

        /// <summary>
        /// Null when the user cancels.
        /// </summary>
        public string AskFilename(string filename)
        {
            // The dialog is disposed when the method returns; its filter accepts any file name.
            using (var dialog = new SaveFileDialog { Title = "Файл бэкапа", FileName = filename, Filter = "Бэкап БД КИАСУО|*.*" })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        public void AppendLog(string message)
        {
            logTextBox.AppendText(message + Environment.NewLine);
        }

        public event Action Abort;
        public event Action Save;

        public DialogResult ShowMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(message, caption, buttons, icon, defaultButton);
        }
    }
}
