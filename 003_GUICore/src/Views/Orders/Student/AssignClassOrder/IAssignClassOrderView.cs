/*
 * Order data view that takes a write-only school-class list, lets the presenter read or set the
 * chosen class, and raises SchoolClassChanged.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.Orders.Student.AssignClassOrder
{
    public interface IAssignClassOrderView: IOrderDataView
    {
        IList<DtoSchoolClass> SchoolClasses { set; }

        DtoSchoolClass SchoolClass { get; set; }

        event EventHandler SchoolClassChanged;
    }
}
