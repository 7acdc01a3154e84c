/*
 * A list box of log lines with a refresh button docked underneath. Data replaces every line; the
 * button raises NeedRefresh, and the ReportJobsLogViewPresenter created in the constructor handles
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Reports
{
    /// <summary>The report jobs' log, a line a run, and a button that reloads it.</summary>
    public class ReportJobsLogView : DocumentViewBase, IReportJobsLogView
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };

        public ReportJobsLogView()
        {
            Size = new Size(600, 300);
            var refresh = new Button { Text = "Обновить", Dock = DockStyle.Bottom };
            // A click does nothing unless a handler is attached to NeedRefresh.
            refresh.Click += (sender, e) => { if (NeedRefresh != null) NeedRefresh(); };
            // The button is added after the list and so is docked first, at the bottom, and the
            // list fills the space above it.
            Controls.Add(list);
            Controls.Add(refresh);
            Presenter = new ReportJobsLogViewPresenter(this);
        }

        public string[] Data
        {
            set
            {
                // The old lines are cleared before the new ones are added, so each reload shows
                // only the latest log.
                list.Items.Clear();
                list.Items.AddRange(value);
            }
        }

        public event Action NeedRefresh;
    }
}
