/*
 * Opens a newly built generic grid view that pairs DtoSchoolBus rows with SchoolBusViewPresenter,
 * handing the instance to the view service. The class is marked as needing OuPassportView, the
 * same privilege as the passport and vacancy commands.
 */
using Client.Services;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolBus;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.SchoolBus;
using Spring.Context;
using Spring.Context.Support;
using Spring.WinForms;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.OuPassportView, Disable = true)]
    public class ShowSchoolBusCommand : BaseCommand
    {
        private IViewService viewService;

        public IViewService ViewService
        {
            set { viewService = value; }
        }

        protected override void ReallyRun()
        {
            viewService.ShowDocument(new BaseGridView<DtoSchoolBus, SchoolBusViewPresenter>());
        }
    }
}
