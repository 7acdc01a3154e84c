/*
 * Rebuilds the database from a backup file the user selects, in three steps that must run in this
 * order.
 */
#region

using System.Windows.Forms;
using Contracts.Attributes;
using Contracts.Services;
using Contracts.Utils;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class MakeDbFromBackupCommand : BaseCommand
    {
        [IsNotNull]
        public IExtractService ExtractService { private get; set; }


        protected override void ReallyRun()
        {
            var openFileDialog = new OpenFileDialog
                                 {
                                     CheckFileExists = true,
                                     Multiselect = false,
                                     Title = "Выберите файл бэкапа",
                                     Filter = "Бэкап БД КИАСУО|*.*"
                                 };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The extract service first returns a description of the target database.
                // Utils.WriteDb then writes the chosen file using that description, and only after
                // that does MakeDbFromBackup build the database.
                var dbInfo = ExtractService.PrepareDbFromBackup();
                Utils.WriteDb(openFileDialog.FileName, dbInfo);
                ExtractService.MakeDbFromBackup(dbInfo);
                // As the message says, the server has to be restarted before it works with the new
                // database.
                MessageBox.Show("Новая база готова, перезапустите сервер КИАСУО для начала работы с ней",
                                "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
