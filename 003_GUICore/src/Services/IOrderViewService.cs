/*
 * Service that maps an OrderType to its order data view and to a template stream.
 */
using System.IO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Views.Orders;

namespace GUI.Core.Services
{
    public interface IOrderViewService
    {
		IOrderDataView GetOrderView(OrderType orderType);
        Stream GetTemplate(OrderType orderType);
    }
}
