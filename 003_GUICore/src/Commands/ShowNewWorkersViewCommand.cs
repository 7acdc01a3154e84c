/*
 * Opens the NewWorkersView document by name with no argument. The view service comes from a
 * write-only setter that must run first, and the class is marked as needing WorkerNew.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.WorkerNew, Disable = true)]
    public class ShowNewWorkersViewCommand : BaseCommand
    {
        private IViewService viewService;

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowDocument("NewWorkersView");
        }
    }
}
