/*
 * Raises SelectionChanged carrying the selected school class lesson.
 */
using System;
using Contracts.DTO.SchoolClass;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass.Lesson
{
    public interface ILessonSchoolClassView
    {
        event EventHandler<EventArgs<DtoSchoolClassLesson>> SelectionChanged;
    }
}
