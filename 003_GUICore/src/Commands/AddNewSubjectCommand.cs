/*
 * Opens the document registered as "AddNewSubjectView" through the injected view service with no
 * argument; the command keeps no state of its own.
 */
#region

using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    public class AddNewSubjectCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.ShowDocument("AddNewSubjectView", null);
        }
    }
}
