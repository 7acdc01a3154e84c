/*
 * Fills the base presenter's SetObjectsList hook by giving the worker view the order's
 * WorkersToDisplay.
 */
using Contracts.DTO.Orders;
using Contracts.Utils;

namespace GUI.Core.Views.Orders
{
    public class WorkerOrderViewPresenter : BaseOrderViewPresenter
    {
        public WorkerOrderViewPresenter(IWorkerOrderView view)
            :base(view)
        {
        }

        protected override void SetObjectsList()
        {
            var view = this.view as IWorkerOrderView;
            KAssert.IsNotNull(view);
            view.Workers = ((DtoWorkerOrder)dtoBaseOrder).WorkersToDisplay;
        }
    }
}
