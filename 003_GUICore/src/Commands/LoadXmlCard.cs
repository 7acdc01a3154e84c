/*
 * Loads a student card from a .kcard file chosen by a user with the StudentWrite privilege. It
 * reads the whole file into memory, sends the bytes to the student service, confirms the load and
 * refreshes every open view.
 */
#region

using System.IO;
using System.Windows.Forms;
using Contracts;
using Contracts.Attributes;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;
using Spring.WinForms.Commands;


#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.StudentWrite)]
    public class LoadXmlCard : BaseCommand
    {
        [IsNotNull]
        public IStudentService StudentService { private get; set; }

        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            var openFileDialog = new OpenFileDialog
                                 {
                                     Filter = "Файл " + "kcard" + "|*." + "kcard",
                                     DefaultExt = "kcard",
                                     AddExtension = true,
                                     FileName = ""
                                 };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Open needs the file to exist. The using block closes the stream after
                // loading, even when the service call throws.
                using (var stream = File.Open(openFileDialog.FileName, FileMode.Open))
                {
                    long bytes = stream.Length;
                    var x = new byte[bytes];
                    // A single Read call fills the buffer. The bytes are sent only when it returns
                    // the full length; otherwise a generic error box appears and nothing is
                    // loaded.
                    int val = stream.Read(x, 0, (int)bytes);
                    if (val == bytes)
                    {
                        StudentService.LoadXmlStudentCard(x);
                        string message = string.Format("Загрузка личной карты ученика из файла '{0}' завершена.",
                                                        openFileDialog.FileName);
                        MessageBox.Show(message, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // The filter accepts every document, so all open views reload and show the
                        // imported card.
                        ViewService.RefreshByFilters(
                            new CustomRefreshFilter(_ => true)
                            );
                    }
                    else
                    {
                        MessageBox.Show("Ошибка", "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }
    }
}
