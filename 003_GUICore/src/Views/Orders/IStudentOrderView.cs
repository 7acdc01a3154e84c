/*
 * Order info view that also receives the list of students in the order.
 */
using System.Collections.Generic;
using Contracts.DTO.Orders;

namespace GUI.Core.Views.Orders
{
    public interface IStudentOrderView : IOrderInfoView
    {
        IList<DtoOrderStudent> Students { set; }
    }
}
