/*
 * Order data view holding a council decision DTO and a class-type selection whose choices the
 * presenter pushes through the write-only ClassTypes list.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;

namespace GUI.Core.Views.Orders.Student.MoveToNextClassOrder
{
    public interface IMoveToNextClassOrderView: IOrderDataView
    {
        DtoCouncilDecision Decision { get; set; }

        IList<ClassTypeEx> ClassTypes { set; }

        ClassTypeEx ClassType { get; set; }
    }
}
