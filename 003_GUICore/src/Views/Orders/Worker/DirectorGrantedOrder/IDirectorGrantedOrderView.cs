/*
 * Order data view exposing the edited DtoStavka and a get-only embedded IEditStavkaView for nested
 * editing.
 */
using Contracts.DTO.WorkerCard;
using GUI.Core.Views.Worker.Stavka;

namespace GUI.Core.Views.Orders.Worker.DirectorGrantedOrder
{
    public interface IDirectorGrantedOrderView: IOrderDataView
    {
        DtoStavka Stavka { get; set; }
        IEditStavkaView EditStavkaView { get; }
    }
}
