/*
 * Opens the TestsView document by name. The class is marked with RequireAnyPrivilege listing three
 * privileges: GIATrainingMaterial, GIAKittingView and GIAResultEdit.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.GIATrainingMaterial, Privilege.GIAKittingView, Privilege.GIAResultEdit, Disable = true)]
    public class ShowTestsViewCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument("TestsView");
        }
    }
}
