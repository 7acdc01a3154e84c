/*
 * Saves the first selected student's card to a file with the "kcard" extension. The service
 * returns a pair: its Key is the suggested file name and its Value holds the bytes written.
 * OnMenuOpening does nothing, so the item stays enabled. With no selection, Do returns at once.
 * With several rows selected, only the first student is saved.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Contracts.DTO;

namespace GUI.Core.Controls.ContextMenu
{
    public class SaveStudentCardCMIController : ContextMenuItemController
    {
        private readonly StudentsCMController controller;

        public SaveStudentCardCMIController(StudentsCMController controller)
            : base( string.Format("Сохранить личную карту в {0} формате", "kcard") )
        {
            this.controller = controller;
        }

        protected override void Do()
        {
            if (!controller.SelectedItems.Any())
                return;
            // The card is fetched before the dialog, so the service call happens even if the user
            // then cancels the save.
            var xml = controller.StudentService.SaveXmlStudentCard(controller.SelectedItems[0].Id);

            var saveFileDialog1 = new SaveFileDialog
                                      {
                                          Filter = string.Format("Файл {0}|*.{0}", "kcard"),
                                          DefaultExt = "kcard",
                                          AddExtension = true,
                                          FileName = xml.Key
                                      };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create overwrites an existing file of the same name without a further
                // prompt.
                using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(xml.Value, 0, xml.Value.Length);
                }
                var msg = string.Format("Сохранение личной карты ученика в файл '{0}' завершено.", saveFileDialog1.FileName);
                MessageBox.Show(msg, "КИАСУО", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        public override void OnMenuOpening()
        {
        }
    }
}
