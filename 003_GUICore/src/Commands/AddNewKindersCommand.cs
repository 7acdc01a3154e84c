/*
 * Opens the document registered as "NewKindersView" through the injected view service, passing no
 * argument; ViewService must be set before the command runs.
 */
#region

using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class AddNewKindersCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.ShowDocument("NewKindersView", null);
        }
    }
}
