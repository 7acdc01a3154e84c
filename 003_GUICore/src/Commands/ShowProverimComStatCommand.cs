/*
 * Opens the ProverimComStatView document by name, with no argument, through the injected view
 * service. The class is marked with RequireAnyPrivilege listing ProverimComStatView, the same name
 * as the document it opens.
 */
using Client.Services;
using Contracts;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.WorkersPad;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.ProverimComStatView, Disable = true)]
    public class ShowProverimComStatCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument("ProverimComStatView");
        }
    }
}
