/*
 * Opens the RoleManagerView document by name through a view service held in a private field. The
 * class is marked as needing the RoleControl privilege.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.RoleControl, Disable = true)]
    public class ShowRoleManagerCommand : BaseCommand
    {
        private IViewService viewService;

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowDocument("RoleManagerView");
        }
    }
}
