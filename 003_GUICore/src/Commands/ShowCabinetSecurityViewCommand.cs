/*
 * Opens a new generic grid of cabinet security records, driven by its presenter, as a document for
 * users with the CabinetSecurityRead privilege.
 */
#region

using Contracts;
using Contracts.Attributes;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.CabinetSecurity;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.CabinetSecurityRead)]
    public class ShowCabinetSecurityViewCommand : BaseCommand
    {
        [IsNotNull]
        public IViewService ViewService { private get; set; }


        protected override void ReallyRun()
        {
            ViewService.ShowDocument(new BaseGridView<Contracts.DTO.DtoCabinetSecurity, CabinetSecurityViewPresenter>(), null);
        }
    }
}
