/*
 * Order data that names another order: the canceller's full name is editable, while that order's
 * name, date and number are set-only strings.
 */
using Contracts.DTO.Orders;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.Orders
{
    public interface IOrderCancelOrderView : IOrderDataView
    {
        string CancellorFamily { get; set; }

        string CancellorName { get; set; }

        string CancellorSurname { get; set; }

        string OrderName { set; }

        string OrderDate { set; }

        string OrderNumber { set; }
    }
}
