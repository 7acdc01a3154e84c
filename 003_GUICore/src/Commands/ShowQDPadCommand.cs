/*
 * Shows the QueryDesignerPadView pad through the injected view service. It is marked as needing
 * SchoolClassSummaryRep, so it shares its privilege with the movement and other report commands.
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
    [RequireAnyPrivilege(Privilege.SchoolClassSummaryRep, Disable = true)]
    public class ShowQDPadCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowPad("QueryDesignerPadView");
        }
    }
}
