/*
 * Opens the document registered as "ExportProverimComView" with no argument through the injected
 * view service; the command does nothing else.
 */
#region

using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class ExportProverimComCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.ShowDocument("ExportProverimComView", null);
        }
    }
}
