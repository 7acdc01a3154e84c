/*
 * Opens the "OrderListView" document with no argument through the injected view service, for users
 * holding the OrdersRead privilege.
 */
#region

using Contracts;
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.OrdersRead)]
    public class OrderListCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.ShowDocument("OrderListView", null);
        }
    }
}
