/*
 * Opens the MigrationView document by name through a view service kept in a private field. Only
 * the write-only setter fills that field, so the setter must run before the command does.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.MigrationView, Disable = true)]
    public class ShowMigrationViewCommand : BaseCommand
    {
        private IViewService viewService;
        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {

            viewService.ShowDocument("MigrationView");
        }
    }
}
