/*
 * Shows a class's student grid items pushed by the presenter and raises ShowStudent with the item
 * to open.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.StudersPad;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass
{
    public interface ISchoolClassStudentListView
    {
        IList<DtoStudentBaseGridItem> StudentList { set; }
        event EventHandler<EventArgs<DtoStudentBaseGridItem>> ShowStudent;
    }
}
