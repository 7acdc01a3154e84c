/*
 * Validatable form for a lesson in a study plan. It covers subject hours, subject, teacher, lesson
 * type, tariff and advanced-learning options, and student groups chosen from the available ones.
 * Change events for subject hours, subject and AdvLearning let the presenter adjust dependent
 * choices, and CreateGroup asks for a new group.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudyPlan;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.StudyPlan.StudyPlanView
{
    public interface IEditLessonView : ICanBeValidated
    {
        bool SubjectHoursReadOnly { set; }
        IList<DtoSubjectHours> SubjectHours { set; }
        DtoSubjectHours SelectedSubjectHours { get; set; }
        IList<DtoSubject> Subjects { set; }
        DtoSubject Subject { get; set; }
        bool Tariff { get; set; }
        bool AdvLearning { get; set; }
        /// <summary>
        /// Nullable profile, read together with AdvLearning; ProfileReadOnly is set separately by
        /// the presenter.
        /// </summary>
        AdvancedLearningType? Profile { get; set; }
        IList<AdvancedLearningTypeEx> Profiles { set; }
        bool ProfileReadOnly { set; }
        IList<DtoWorker> Teachers { set; }
        DtoWorker Teacher { get; set; }
        IList<LessonTypeEx> LessonTypes { set; }
        LessonType? LessonType { get; set; }

        event EventHandler CreateGroup;
        event EventHandler<EventArgs<bool>> AdvLearningChanged;
        event EventHandler<EventArgs<DtoSubject>> SubjectChanged;
        event EventHandler<EventArgs<DtoSubjectHours>> SubjectHoursChanged;

        IList<DtoStudentGroup> AvailableGroups { set; }
        IList<DtoStudentGroup> Groups { get; set; }
    }
}
