/*
 * Opens a new generic grid view that pairs DtoEgeStatistic rows with EgeStatisticViewPresenter,
 * handing the view instance itself to the view service.
 */
using Contracts.DTO;
using Contracts.Exceptions;
using GUI.Core.Services;
using GUI.Core.Views;
using GUI.Core.Views.EgeStatistic;
using Spring.WinForms.Commands;

namespace GUI.Core.Commands
{
    public class ShowEgeStatisticCommand : BaseCommand
    {
        public IViewService ViewService { private get; set; }

        protected override void ReallyRun()
        {
            ViewService.ShowDocument(new BaseGridView<DtoEgeStatistic, EgeStatisticViewPresenter>());
        }
    }
}
