/*
 * View contract holding a nullable studying schedule picked from a pushed list, a class display
 * style, and per-class schedule rows; it raises events when the schedule or a grid item changes.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using VelneLin;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.OuPassport;

namespace GUI.Core.Views.OuPassport.OuProperty
{
    public interface IOuPropertyView
    {
        StudyingSchedule? StudyingSchedule { get; set; }
        IList<StudyingScheduleEx> StudyingScheduleList { set; }
        ClassDisplayStyle Style { set; }
        IList<DtoSchoolClassStudyingShedule> ClassStudyingShedules { set; }

        event EventHandler StudyingScheduleChanged;
        event EventHandler GridItemChanged;
    }
}
