/*
 * Dialog for copying a study plan. The presenter fills study years, plans, subject hours and group
 * subjects, reads the chosen plan and the checked plans, and reacts to the two change events.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;

namespace GUI.Core.Views.StudyPlan.CopyStudyPlan
{
    public interface ICopyStudyPlanView
    {
        DtoStudyYear StudyYear { get; set; }
        IList<DtoStudyYear> StudyYearList { set; }

        IList<DtoStudyPlanForClassPad> StudyPlanList { set; }
        DtoStudyPlanForClassPad StudyPlan { get; }

        IList<DtoSubjectHours> SubjectHoursList { set; }

        IList<GroupSubjectEx> GroupSubjectList { set; }

        IList<DtoStudyPlanForClassPad> CheckedStudyPlans { get; }

        event EventHandler StudyPlanChanged;
        event EventHandler StudyYearChanged;
    }
}
