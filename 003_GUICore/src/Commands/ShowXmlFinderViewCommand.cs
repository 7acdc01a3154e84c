/*
 * Opens a newly constructed XmlFinderView instance as a document, rather than opening a registered
 * name. The class is marked as needing DebugHelpersSector.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using GUI.Core.Views.XmlCardFinder;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.DebugHelpersSector, Disable = true)]
    public class ShowXmlFinderViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument(new XmlFinderView());
        }
    }
}
