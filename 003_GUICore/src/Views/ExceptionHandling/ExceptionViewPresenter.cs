/*
 * Shows an error report as a document: loading writes the object's text into the view, and both
 * view buttons first call FillClipboard before acting. Continue then closes the view, and the
 * other button starts a web address through the shell.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace GUI.Core.Views.ExceptionHandling
{
    public class ExceptionViewPresenter : Documents.Document
    {
        private readonly IExceptionView view;

        public ExceptionViewPresenter(IExceptionView view)
        {
            this.view = view;
            view.ContinuePressed += continuePressed;
            view.OpenSitePressed += openSitePressed;
        }

        private void openSitePressed(object sender, EventArgs e)
        {
            // The clipboard is filled before the browser starts, so the report can be pasted
            // straight into the opened page.
            FillClipboard();
            System.Diagnostics.Process.Start("http://ixmenex.example/");
        }

        private void continuePressed(object sender, EventArgs e)
        {
            FillClipboard();
            view.Close();
        }

        /// <summary>
        /// Does nothing unless the view's copy option is set; otherwise it writes savedObj's text,
        /// plus an optional system info block, as Unicode text.
        /// </summary>
        private void FillClipboard()
        {
            if (view.CopyToClipboard)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(savedObj + Environment.NewLine);

                if (view.IncludeSystemInfo)
                {
                    stringBuilder.Append(Environment.NewLine + "System Info:" + Environment.NewLine);
                    stringBuilder.Append(".NET Version         : " + Environment.Version + Environment.NewLine);
                    stringBuilder.Append("OS Version           : " + Environment.OSVersion + Environment.NewLine);
                    stringBuilder.Append("Boot Mode            : " + SystemInformation.BootMode + Environment.NewLine);
                    // Integer division turns bytes into kilobytes, so 52,430,000 bytes shows as
                    // 51201kb.
                    stringBuilder.Append("Working Set Memory   : " + Environment.WorkingSet / 1024 + "kb" + Environment.NewLine + Environment.NewLine);
                }
                Clipboard.SetText(stringBuilder.ToString(), TextDataFormat.UnicodeText);
            }
        }

        public override string Title
        {
            get { return "Ошибка"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            view.ExceptionText = obj.ToString();
        }
    }
}
