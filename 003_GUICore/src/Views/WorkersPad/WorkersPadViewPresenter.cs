/*
 * Drives the staff pad. On load it fetches a summary, but only for users with the pad-view
 * privilege. It fills the job tree and the new and old worker counts. Each of three view events
 * opens a worker list document. That document receives a lambda, so ViewService decides when the
 * worker query runs. WorkerService and ViewService are set through properties and must be assigned
 * before load or any event.
 */
using Client;
using GUI.Core.Documents;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkersPad;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Events;
using System;

namespace GUI.Core.Views.WorkersPad
{
    public class WorkersPadViewPresenter : Document
    {
        private readonly IWorkersPadView view;
        public IWorkerService WorkerService { private get; set; }
        public IViewService ViewService { private get; set; }

        public WorkersPadViewPresenter(IWorkersPadView view)
        {
            this.view = view;
            view.ShowNewWorkers += ShowNewWorkers;
            view.ShowOldWorkers += ShowOldWorkers;
            view.ShowWorkersByJob += ShowWorkersByJob;
        }

        private void ShowWorkersByJob(object sender, EventArgs<DtoJobsTreeItem> e)
        {	
			IDocumentView docView;
            // The document title is the job title with the job type's prefix appended directly,
            // with no separator.
            docView = view.CreateWorkerListDocumentView(e.Data.JobTitle + e.Data.JobType.JobTypePrefix());
            // The lambda captures e, so it queries the job that was clicked even if it runs later.
            ViewService.ShowDocument(docView,
                                    () => WorkerService.GetWorkersByJob(e.Data.JobType, e.Data.JobId)
                );
		}
		private void ShowOldWorkers(object sender, EventArgs e)
        {	
			IDocumentView docView;
            docView = view.CreateWorkerListDocumentView("Уволенные работники");
            ViewService.ShowDocument(docView,
                                    () => WorkerService.GetOldWorkers()
                );
		}
		
		private void ShowNewWorkers(object sender, EventArgs e)
        {
			IDocumentView docView;         
            docView = view.CreateWorkerListDocumentView("Новые работники");
            ViewService.ShowDocument(docView,
                                    () => WorkerService.GetNewWorkers()
                );
		}

        public override string Title
        {
            get { return "Сотрудники"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
			// Without the privilege, no service call is made and the view keeps its previous tree
			// and counts.
			if ( RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Staffing__Pad__WorkersPad_View))
			{
                DtoWorkersPad summary = WorkerService.GetWorkersSummary();
				view.JobsTreeItems = summary.JobsTreeItems;
				view.NewWorkersCount = summary.NewWorkersCount;
				view.OldWorkersCount = summary.OldWorkersCount;
			}
        }
    }
}
