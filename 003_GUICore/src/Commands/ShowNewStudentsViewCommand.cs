/*
 * Opens the NewStudentsView document by name through the injected view service. Unlike the
 * new-class command, it opens a document rather than a modal dialog.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.StudentNew, Disable = true)]
    public class ShowNewStudentsViewCommand : BaseCommand
    {
        private IViewService viewService;

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowDocument("NewStudentsView");
        }
    }
}
