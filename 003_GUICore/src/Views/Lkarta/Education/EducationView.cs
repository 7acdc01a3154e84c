using System;
using System.Drawing;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Education
{
    /// <summary>
    /// The education tab of the pupil card: the marks history as a page, with a print button.
    /// </summary>
    public class EducationView : DocumentViewBase, IEducationView
    {
        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, AllowNavigation = false };
        private readonly ToolStripButton printButton = new ToolStripButton { ToolTipText = "Печать" };

        public EducationView()
        {
            Size = new Size(600, 400);
            printButton.Click += (sender, e) => { if (Print != null) Print(); };
            Controls.Add(browser);
            Controls.Add(new ToolStrip(printButton));
            Presenter = new EducationViewPresenter(this);
        }

        public string Html
        {
            set { browser.DocumentText = value; }
        }

        public object ScriptingObject
        {
            set { browser.ObjectForScripting = value; }
        }

        public Bitmap PrintIcon
        {
            set { printButton.Image = value; }
        }

        public event Action Print;

        /// <summary>
        /// Prints the page through the print dialog.
        /// </summary>
        public void PrintData(string html)
        {
            var printer = new WebBrowser();
            printer.DocumentCompleted += (sender, e) =>
                {
                    printer.ShowPrintDialog();
                    printer.Dispose();
                };
            printer.DocumentText = html;
        }
    }
}
