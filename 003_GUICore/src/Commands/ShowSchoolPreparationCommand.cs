/*
 * Opens the SchoolPreparationView document by name through a view service kept in a private field.
 * The write-only setter must fill that field before the command runs.
 */
using Contracts.Attributes;
using GUI.Core.Services;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.OuPassportView, Disable = true)]
    public class ShowSchoolPreparationCommand : BaseCommand
    {
        private IViewService viewService;
        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowDocument("SchoolPreparationView");
        }
    }
}
