/*
 * Study plan editor with two grids, one for subject hours and one for lessons. The presenter
 * pushes rows, info texts and display styles, and handles the add, remove, select, change, fill
 * and edit events raised per grid. Validation errors are attached back to single rows, and AskUser
 * returns the user's DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.StudyPlan;
using Spring.Validation;
using Spring.WinForms.Events;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public interface IStudyPlanView
    {
        IList<DtoSubjectHours> Hours { set; }
        IList<DtoLessonInStudyPlan> Lessons { set; }
        string HoursInfo { set; }
        string LessonInfo1 { set; }
        string LessonInfo2 { set; }
        event EventHandler AddHoursEvent;
        event EventHandler<EventArgs<DtoSubjectHours>> RemoveHoursEvent;
        event EventHandler<EventArgs<DtoSubjectHours>> HoursSelectedEvent;
        event EventHandler HoursChangedEvent;

        event EventHandler FillLessonsEvent;
        event EventHandler AddLessonEvent;
        event EventHandler AddExternLessonEvent;
        event EventHandler<EventArgs<DtoLessonInStudyPlan>> EditLessonEvent;
        event EventHandler<EventArgs<DtoLessonInStudyPlan>> RemoveLessonEvent;

        /// <summary>
        /// Each call targets one row object, so the errors from a validation run must be applied
        /// row by row.
        /// </summary>
        void SetHoursError(DtoSubjectHours subjectHours, ValidationErrors errors);
        void SetLessonsError(DtoLessonInStudyPlan lesson, ValidationErrors errors);    
        DialogResult AskUser(string message, MessageBoxButtons buttons, MessageBoxIcon icon);

        VelneLin.ClassDisplayStyle HoursStyle { set; }
        VelneLin.ClassDisplayStyle LessonsStyle { set; }
    }
}
