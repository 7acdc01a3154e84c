using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.NewSchoolClass
{
    public interface INewSchoolClassView
    {
        IList<ClassTypeEx> ClassTypes { set; }

        IList<string> Letters { set; }

        IList<StudyingScheduleEx> Schedules { set; }

        IList<DtoUkp> Ukps { set; }

        event EventHandler<EventArgs<ClassType?>> ClassTypeChanged;

        IEditableDocument SchoolClassPropertiesView { get; }

        ClassType? ClassType { get; }

        string Letter { get; }

        StudyingSchedule? Schedule { get; }

        DtoUkp Ukp { get; }
    }
}
