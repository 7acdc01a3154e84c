using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.Orders.Student.MoveToOtherClassOrder
{
    /// <summary>
    /// Order data of a move to another class: the target class and the reason.
    /// </summary>
    public interface IMoveToOtherClassOrderView : IOrderDataView
    {
        string Reason { get; set; }

        IList<DtoSchoolClass> SchoolClasses { set; }

        DtoSchoolClass SchoolClass { get; set; }
    }
}
