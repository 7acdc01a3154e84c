/*
 * Import step for lesson conflicts: the presenter pushes conflicting students and lessons, and the
 * view raises ignore, solution, student-selection and apply-to-all events.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.ProverimCom;

namespace GUI.Core.Views.ProverimCom
{
    public interface IResolveLessonsView : IImportProverimComSubView
    {
        IList<ConflictingStudent> Students { set; }

        IList<ConflictingLesson> Lessons { set; }

        event Action<ConflictingStudent, ConflictingLesson> IgnoreLesson;

        event Action<LessonSolution> AssignSolution;

        event Action<ConflictingStudent> StudentSelected;

        event Action<ConflictingStudent, ConflictingLesson> ApplyToAllSelected;

        void InvalidateGrids();
    }
}
