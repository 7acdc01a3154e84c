/*
 * Reloads the data of the active document, and stays disabled whenever no document is active.
 */
#region

using System.Windows.Forms;
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;
using Spring.WinForms.Events;

#endregion

namespace GUI.Core.Commands
{
    public class RefreshActiveViewCommand : BaseCommand
    {
        private IViewService viewService;

        public RefreshActiveViewCommand()
        {
            Enabled = false;
        }


        [IsNotNull]
        public IViewService ViewService
        {
            set
            {
                viewService = value;
                // From here on, Enabled follows ActiveDocumentChanged; each assignment adds
                // another handler.
                viewService.ActiveDocumentChanged += viewService_ActiveDocumentChanged;
            }
        }


        private void viewService_ActiveDocumentChanged(object sender, EventArgs<Control> e)
        {
            // A null control means no document is active.
            Enabled = e.Data != null;
        }


        protected override void ReallyRun()
        {
            // The null check covers a run while no view is active.
            var view = viewService.ActiveDocumentView;
            if (view != null)
            {
                view.Document.ReloadDocument();
            }
        }
    }
}
