using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUI.Core.Documents;
using NineRays.Reporting.Components;

namespace GUI.Core.Views.Reports
{
    /// <summary>
    /// A filled report form: the generator's document as text, and a button to its print preview.
    /// The report, pupil card, T-2 and order print views show their forms through it.
    /// </summary>
    public class ReportDocumentView : DocumentViewBase
    {
        private readonly TextBox text = new TextBox
            {
                Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, WordWrap = false,
                ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9), BackColor = Color.White
            };
        private ReportDocument document;

        public ReportDocumentView()
        {
            Size = new Size(800, 600);
            ButtonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            var print = new Button { Text = "Печать", AutoSize = true };
            print.Click += (sender, e) => document.ShowPrintPreview(this);
            ButtonPanel.Controls.Add(print);
            Controls.Add(text);
            Controls.Add(ButtonPanel);
        }

        protected FlowLayoutPanel ButtonPanel { get; private set; }

        public string[] Lines
        {
            get { return text.Lines; }
        }

        protected void Show(ReportGenerator generator)
        {
            document = generator.Generate();
            text.Lines = document.Lines.ToArray();
            text.Select(0, 0);
        }
    }
}
