/*
 * Opens the MigrationMessagesView document by name without an argument. The class is marked with
 * RequireAnyPrivilege for MigrationView, the same privilege as the migration view command.
 */
using Contracts.Attributes;
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.MigrationView, Disable = true)]
    public class ShowMigrationMessagesCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }
        public IContextService ContextService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument("MigrationMessagesView");
        }
    }
}
