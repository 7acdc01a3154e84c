/*
 * Opens the "AlphabetBookView" document with no argument, and only for users holding the
 * AlphabetBookRead privilege. The view service has a write-only property and is kept in a private
 * field that ReallyRun reads.
 */
#region

using Contracts;
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.AlphabetBookRead)]
    public class AlphabetCommand : BaseCommand
    {
        private IViewService viewService;


        [IsNotNull]
        public IViewService ViewService
        {
            set { viewService = value; }
        }


        protected override void ReallyRun()
        {
            viewService.ShowDocument("AlphabetBookView", null);
        }
    }
}
