/*
 * Lets a user with the IntegrationExport privilege save the worker export from the integration
 * service to a chosen file, then reports the path in a message box.
 */
#region

using System.IO;
using System.Text;
using System.Windows.Forms;
using Contracts;
using Contracts.Attributes;
using Contracts.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilegeAttribute(Privilege.IntegrationExport)]
    public class ExportWorkersCommand : BaseCommand
    {
        [IsNotNull]
        public IIntegrationService IntegrationService { private get; set; }


        protected override void ReallyRun()
        {
            var saveFileDialog = new SaveFileDialog
                                 {
                                     Filter = "Файл Excel|*.xls",
                                     DefaultExt = "xls",
                                     AddExtension = true,
                                     FileName = "WorkersExportFromIXMENEX"
                                 };
            // Cancelling the save dialog skips the call, so the service is asked for workers only
            // once a target file is known.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] result = IntegrationService.ExportWorkers();
                // The returned lines are joined with the platform newline and written as plain
                // text in the system default ANSI code page. An existing file is overwritten, and
                // the .xls name does not change the format.
                using (var writer = new StreamWriter(saveFileDialog.FileName, false, Encoding.Default))
                {
                    writer.Write(string.Join(System.Environment.NewLine, result));
                }
                string message = string.Format("Экспорт сотрудников в файл '{0}' завершен.", saveFileDialog.FileName);
                MessageBox.Show(message, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
