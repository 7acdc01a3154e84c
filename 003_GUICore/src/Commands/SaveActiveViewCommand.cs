/*
 * Saves the document behind the active view when that view is editable, and keeps itself enabled
 * only while some document is active. Enabling follows the view service's ActiveDocumentChanged
 * event, which the command subscribes to when the service is injected.
 */
using System;
using Contracts.DTO;
using Contracts.Exceptions;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;
using GUI.Core.Views.Worker.WorkerCard;
using GUI.Core.Views.WorkersPad;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    public class SaveActiveViewCommand : BaseCommand
    {
        private IViewService viewService;

        public SaveActiveViewCommand()
        {
            // Starts disabled and stays so until the view service reports a non-null active
            // document.
            Enabled = false;
        }

        public IViewService ViewService 
        { 
            set 
            {
                viewService = value;
                // Each assignment adds a handler on the given service, so the command only tracks
                // documents after injection.
                viewService.ActiveDocumentChanged += viewService_ActiveDocumentChanged;
            } 
        }

        void viewService_ActiveDocumentChanged(object sender, Spring.WinForms.Events.EventArgs<System.Windows.Forms.Control> e)
        {
            Enabled = e.Data != null;
        }

        protected override void ReallyRun()
        {
            var editView = viewService.ActiveDocumentView as IEditableDocumentView;
            if (editView != null)
            {
                try
                {
                    // A validation exception thrown by SaveDocument is caught and dropped, so the
                    // refresh below is skipped and the command ends without an error.
                    editView.Document.SaveDocument();

                    // After a worker card is saved, documents of the WorkersPadViewPresenter type
                    // are refreshed so they show the saved data.
                    if (editView is IWorkerCardView)
                        viewService.RefreshByFilters(new DocTypeFilter<WorkersPadViewPresenter>());
                }
                catch (IxmenexValidationException)
                {
                }
            }
        }

    }
}
