/*
 * Opens the document registered under the name FilialHierarchyView through the injected view
 * service, with no argument.
 */
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    public class ShowFilialsHierarchyCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }
        
        protected override void ReallyRun()
        {
            ViewService.ShowDocument("FilialHierarchyView");
        }
    }
}
