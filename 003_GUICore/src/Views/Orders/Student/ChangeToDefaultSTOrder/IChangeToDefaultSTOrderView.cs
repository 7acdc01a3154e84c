/*
 * Order data view with an editable Date, a write-only school-class list, the chosen class to read
 * or set, and a SchoolClassChanged event.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;

namespace GUI.Core.Views.Orders.Student.ChangeToDefaultSTOrder
{
    public interface IChangeToDefaultSTOrderView: IOrderDataView
    {
        DateTime Date { get; set; }

        IList<DtoSchoolClass> SchoolClasses { set; }

        DtoSchoolClass SchoolClass { get; set; }

        event EventHandler SchoolClassChanged;
    }
}
