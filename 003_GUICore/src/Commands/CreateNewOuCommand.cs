/*
 * Lets a user with the MuoMigration privilege create a new OU through a modal form, then refreshes
 * the parts of the UI that depend on the OU list.
 */
#region

using System.Windows.Forms;
using Contracts;
using Contracts.Attributes;
using Contracts.DTO;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;
using GUI.Core.Services.RefreshFilters;
using GUI.Core.Views.CreateNewOu;
using GUI.Core.Views.Migration;
using Spring.WinForms;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilegeAttribute(Privilege.MuoMigration)]
    public class CreateNewOuCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }

        [IsNotNull]
        public IOuService OuService { private get; set; }


        protected override void ReallyRun()
        {
            var dto = new DtoNewOu();
            // The modal view fills the new DTO, and only an OK result saves it through the OU
            // service.
            if (ViewService.ShowModal(new CreateNewOuView(), dto) == DialogResult.OK)
            {
                OuService.SaveNewOu(dto);
            }

            // The OU combobox is reloaded and migration documents are refreshed even when the
            // dialog was cancelled. The command is looked up by its registered name, and the
            // assert stops here if none is found.
            var ouCommand = (OuCommand) App.Instance.Commands["OuCommand"];
            KAssert.IsNotNull(ouCommand);
            ouCommand.Init();

            ViewService.RefreshByFilters(new DocTypeFilter<MigrationViewPresenter>());
        }
    }
}
