/*
 * Validatable form for an extern lesson. The presenter fills subject hours, study period types,
 * subjects and students, then reads back the chosen hours, period, subject and selected students.
 * SubjectHoursChanged reports a change in the subject hours choice.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public interface IEditExternLessonView:ICanBeValidated
    {
        bool SubjectHoursReadOnly { set; }
        IList<DtoSubjectHours> SubjectHours { set; }
        DtoSubjectHours SelectedSubjectHours { get; set; }
        IList<StudyPeriodTypeEx> StudyPeriodTypes { set; }
        StudyPeriodType StudyPeriodType { get; set; }
        IList<DtoSubject> Subjects { set; }
        DtoSubject Subject { get; set; }
        IList<DtoStudentInLesson> AllStudents { set; }
        IList<DtoStudentInLesson> SelectedStudents { get; set; }

        event EventHandler<EventArgs<DtoSubjectHours>> SubjectHoursChanged;
    }
}
