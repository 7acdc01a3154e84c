/*
 * Opens StazhCalculateView with a deferred loader that asks the worker service for workers. The
 * class is marked as needing RepStazhWorkers.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.RepStazhWorkers, Disable = true)]
    public class ShowStazhCalculateViewCommand : BaseCommand
    {
        private IViewService viewService;
        private IWorkerService workerService;

        public IWorkerService WorkerService
        {
            set { workerService = value; }
        }

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            // The lambda captures the field, so GetWorkers runs only when the view service invokes
            // the loader, using the worker service set at that time.
            viewService.ShowDocument("StazhCalculateView", () => workerService.GetWorkers());
        }
    }
}
