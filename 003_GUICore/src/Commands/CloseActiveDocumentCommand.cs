/*
 * Closes whichever document is currently active by passing the call to the injected view service;
 * the command holds no state.
 */
#region

using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class CloseActiveDocumentCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.CloseActiveDocument();
        }
    }
}
