/*
 * Validatable view for a class's education loads. It has editable min and max load, a read-only
 * switch, a grid redraw call, and an event to open one student.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.SchoolClass;
using Spring.WinForms.Events;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass.Education
{
    public interface ISchoolClassEducationView : ICanBeValidated
    {
        int MinLoad { get; set; }
        int MaxLoad { get; set; }
        IList<DtoStudentEducationLoad> EducationLoads { set; }
        bool ReadOnly { set; }
        event EventHandler<EventArgs<DtoStudentEducationLoad>> OnShowStudent;
        void InvalidateGrid();
    }
}
