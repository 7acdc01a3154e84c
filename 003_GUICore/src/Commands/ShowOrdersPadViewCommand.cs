/*
 * Shows the orders pad through a dedicated ShowOrdersPad call on the view service instead of a
 * named ShowPad lookup. The class is marked with RequireAnyPrivilege for PadOrderView.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.PadOrderView, Disable = true)]
    public class ShowOrdersPadViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowOrdersPad();
        }
    }
}
