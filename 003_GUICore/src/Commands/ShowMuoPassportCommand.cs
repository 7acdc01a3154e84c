/*
 * Opens MuoPassportView for the MuoId held by the context service. The id is read when the command
 * runs, so a changed context takes effect. Both services come in through write-only setters and
 * must be set before running.
 */
using Contracts.Attributes;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.SchoolView, Disable = true)]
    public class ShowMuoPassportCommand : BaseCommand
    {
        private IContextService contextService;
        private IViewService viewService;

        public IContextService ContextService
        {
            set { contextService = value; }
        }

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowDocument("MuoPassportView", contextService.MuoId);
        }
    }
}
