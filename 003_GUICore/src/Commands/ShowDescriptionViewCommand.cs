/*
 * Opens the document registered as OuDescriptionView for the context service's OuId, read each
 * time the command runs. The class is marked as requiring KommDocument, and both services arrive
 * through write-only setters.
 */
using Contracts.Attributes;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.KommDocument, Disable = true)]
    public class ShowDescriptionViewCommand : BaseCommand
    {
        private IViewService viewService;
        private IContextService contextService;

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        public IContextService ContextService
        {
            set { contextService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowDocument("OuDescriptionView", contextService.OuId);
        }
    }
}
