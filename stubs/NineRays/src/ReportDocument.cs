// Stand-in for the reporting library NineRays.Reporting, which no registry serves: the document a
// ReportGenerator makes, its text lines, printed page by page in a fixed-width font through
// WinForms' print preview, whose print button sends them to the default printer.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace NineRays.Reporting.Components
{
    public class ReportDocument
    {
        public ReportDocument(IList<string> lines)
        {
            Lines = lines;
        }

        public IList<string> Lines { get; private set; }

        public PrintDocument CreatePrintDocument()
        {
            var document = new PrintDocument();
            int next = 0;
            document.BeginPrint += (sender, e) => next = 0;
            document.PrintPage += (sender, e) =>
                {
                    using (var font = new Font(FontFamily.GenericMonospace, 9))
                    {
                        float y = e.MarginBounds.Top;
                        float height = font.GetHeight(e.Graphics);
                        while (next < Lines.Count && y + height <= e.MarginBounds.Bottom)
                        {
                            e.Graphics.DrawString(Lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                            y += height;
                        }
                    }
                    e.HasMorePages = next < Lines.Count;
                };
            return document;
        }

        public void ShowPrintPreview(IWin32Window owner)
        {
            using (var document = CreatePrintDocument())
            using (var dialog = new PrintPreviewDialog { Document = document, Width = 800, Height = 900 })
            {
                // Mono's preview prints nothing from its tool bar's print button (the first) and leaves the document
                // printing to the preview: from there it goes to the default printer, as from .NET's.
                foreach (var toolBar in dialog.Controls.OfType<ToolBar>())
                    toolBar.ButtonClick += (sender, e) =>
                        {
                            if (e.Button != toolBar.Buttons[0]) return;
                            document.PrintController = new StandardPrintController();
                            document.Print();
                        };
                dialog.ShowDialog(owner);
            }
        }
    }
}
