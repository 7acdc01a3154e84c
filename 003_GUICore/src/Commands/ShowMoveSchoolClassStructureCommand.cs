/*
 * Opens the MoveSchoolClassStructureView document by name with no argument. This command carries
 * no privilege attribute.
 */
using Contracts.Services;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    public class ShowMoveSchoolClassStructureCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }
        public IContextService ContextService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument("MoveSchoolClassStructureView");
        }
    }
}
