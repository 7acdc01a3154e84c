/*
 * Opens the OuPassportView document for the context service's current OuId. The class is marked as
 * needing OuPassportView. Both services are kept in private fields that only write-only setters
 * fill.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.OuPassport;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;
using Contracts.Services;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.OuPassportView, Disable = true)]
    public class ShowOuPassportCommand : BaseCommand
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
            // OuId is read at run time, so each run uses whatever OuId the context holds then;
            // both setters must have run first.
            viewService.ShowDocument("OuPassportView", contextService.OuId);
        }
    }
}
