/*
 * Asks for a .pcom file and opens the "ImportProverimComView" document, passing the chosen path as
 * its argument.
 */
#region

using System.Windows.Forms;
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class ImportProverimComCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            // The format call builds the filter "Файл pcom|*.pcom", and AddExtension appends .pcom
            // to a typed name that has no extension.
            var openFileDialog = new OpenFileDialog
                                 {
                                     Filter = string.Format("Файл {0}|*.{0}", "pcom"),
                                     DefaultExt = "pcom",
                                     AddExtension = true
                                 };
            // If the dialog is cancelled, no document opens.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                ViewService.ShowDocument("ImportProverimComView", openFileDialog.FileName);
            }
        }
    }
}
