/*
 * Progress view for making a database backup. The presenter sets the percent, log and button text,
 * reads the Split flag and the optional part size, and asks for a file name. It handles Abort and
 * Save.
 */
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.Service
{
    public interface IMakeDbBackupView
    {
        int Percent { set; }
        string[] Log { set; }
        string ButtonText { set; }
        bool Split { get; set; }
        double? PartSize { get; }
        bool EnableSave { set; }
        string AskFilename(string filename);
        void AppendLog(string message);
        event System.Action Abort;
        event System.Action Save;
        DialogResult ShowMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
    }
}
