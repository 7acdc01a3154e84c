/*
 * Order data view with a write-only school-class list, a selected class to read or set, and a
 * free-text reason.
 */
using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.Orders.Student.MoveToParallelClassOrder
{
    public interface IMoveToParallelClassOrderView: IOrderDataView
    {
        IList<DtoSchoolClass> SchoolClasses { set; }

        DtoSchoolClass SchoolClass { get; set; }

        string Reason { get; set; }
    }
}
