/*
 * Opens a new generic grid view that pairs DtoOu rows with OuListViewPresenter, passing the view
 * instance instead of a registered name.
 */
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.OuList;
using Spring.WinForms.Commands;
using Contracts.DTO;

namespace GUI.Core.Commands
{
    public class ShowOuListCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument(new BaseGridView<DtoOu, OuListViewPresenter>());
        }
    }
}
