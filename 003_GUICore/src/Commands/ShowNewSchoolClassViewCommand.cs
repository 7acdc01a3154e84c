/*
 * Shows NewSchoolClassView as a modal dialog with a null argument and a fixed caption. The dialog
 * result that ShowModal returns is not used here, and the class is marked as needing
 * SchoolClassNew.
 */
using Client.Services;
using Contracts.Attributes;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views.SchoolClass;
using Spring.Context;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.SchoolClassNew, Disable = true)]
    public class ShowNewSchoolClassViewCommand : BaseCommand
    {
        private IViewService viewService;

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowModal("NewSchoolClassView", null, "Добавление класса");
        }
    }
}
