using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Education
{
    /// <summary>
    /// The education tab of the pupil card: the marks history as a page, with a print button. The page
    /// is shown as text (a row a line, cells apart by tabs): Mono's WebBrowser has no engine here and
    /// ends the program when it is shown.
    /// </summary>
    public class EducationView : DocumentViewBase, IEducationView
    {
        private readonly TextBox browser = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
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
            set { browser.Text = AsText(value); }
        }

        /// <summary>
        /// Nothing on the text page runs scripts.
        /// </summary>
        public object ScriptingObject { private get; set; }

        private static string AsText(string html)
        {
            var text = Regex.Replace(html, @"</(tr|h\d)>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]>", "\t", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
        }

        public Bitmap PrintIcon
        {
            set { printButton.Image = value; }
        }

        public event Action Print;

        /// <summary>
        /// Prints the page's text through the print dialog.
        /// </summary>
        public void PrintData(string html)
        {
            using (var document = new PrintDocument())
            using (var dialog = new PrintDialog { Document = document })
            {
                document.PrintPage += (sender, e) => e.Graphics.DrawString(AsText(html), Font, Brushes.Black, e.MarginBounds);
                if (dialog.ShowDialog() == DialogResult.OK) document.Print();
            }
        }
    }
}
