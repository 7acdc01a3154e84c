/*
 * Order data view with an editable DtoStavka plus a get-only embedded IEditStavkaView, the same
 * shape as the director-granted view.
 */
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;
using GUI.Core.Views.Worker.Stavka;

namespace GUI.Core.Views.Orders.Worker.JobGrantedOrder
{
    public interface IJobGrantedOrderView: IOrderDataView
    {
        DtoStavka Stavka { get; set; }
        IEditStavkaView EditStavkaView { get; }
    }
}
