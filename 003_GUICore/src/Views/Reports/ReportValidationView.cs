/*
 * A validation progress window with a progress bar, a log list, a read-only error grid and one
 * button. The ReportValidationViewPresenter created in the constructor drives it through Percent,
 * Log, AppendLog, Errors and ButtonText. The button raises Abort whatever its caption, and
 * disposing the view raises ViewDisposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Reports2009;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    /// <summary>A report validation: its progress and log, the errors found, and the abort or close button.</summary>
    public class ReportValidationView : DocumentViewBase, IReportValidationView
    {
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top };
        private readonly ListBox log = new ListBox { Dock = DockStyle.Top, Height = 100, IntegralHeight = false };
        /// <summary>
        /// Columns are not generated, so only the four added in the constructor show.
        /// </summary>
        private readonly DataGridView errors = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
        private readonly Button button = new Button { Dock = DockStyle.Bottom };

        public ReportValidationView()
        {
            Size = new Size(700, 450);
            // Each DataPropertyName names the ReportValidationError property that its column binds
            // to.
            errors.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Report", HeaderText = "Отчет" });
            errors.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "RuleId", HeaderText = "Правило" });
            errors.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Rule", HeaderText = "Условие" });
            errors.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Remark", HeaderText = "Замечание" });
            button.Click += (sender, e) => { if (Abort != null) Abort(); };
            // ViewDisposed fires when the view itself is disposed, whether closed by the button's
            // handler or otherwise.
            Disposed += (sender, e) => { if (ViewDisposed != null) ViewDisposed(); };
            // The control added last is docked first: the button goes to the bottom, the progress
            // bar to the top, the log under it, and the grid fills the rest.
            Controls.Add(errors);
            Controls.Add(log);
            Controls.Add(progress);
            Controls.Add(button);
            Presenter = new ReportValidationViewPresenter(this);
        }

        public double Percent
        {
            // Takes a fraction from 0 to 1 and scales it to the bar's 0 to 100, so 0.456 shows as
            // 46; values outside that range lie outside the bar's range.
            set { progress.Value = (int)Math.Round(value * 100); }
        }

        public string[] Log
        {
            set
            {
                // Log replaces all lines, while AppendLog adds one at the end.
                log.Items.Clear();
                log.Items.AddRange(value);
            }
        }

        public string ButtonText
        {
            set { button.Text = value; }
        }

        public IList<ReportValidationError> Errors
        {
            // Setting a new list rebinds the grid to it.
            set { errors.DataSource = value; }
        }

        public void AppendLog(string message)
        {
            log.Items.Add(message);
        }

        public event Action Abort;
        public event Action ViewDisposed;
    }
}
