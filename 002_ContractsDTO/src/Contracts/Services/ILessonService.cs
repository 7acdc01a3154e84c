/*
 * Answers whether lessons, subject hours and study plans already have marks or lessons. It also
 * lists the extern lessons of a study plan for one grade, with a separate marks check for them.
 */
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;

namespace Contracts.Services
{
    public interface ILessonService
    {
        bool LessonHasMarks(long lessonId);

        bool SubjectHoursHasMarks(long subjectHoursId);

        bool SubjectHoursHasLessons(long subjectHoursId);

        bool StudyPlanHasLessons(long studyPlanId);

        bool StudyPlanHasMarks(long studyPlanId);

        /// <summary>
        /// The extern lessons of a study plan for one grade.
        /// </summary>
        IList<DtoSchoolClassLesson> GetExternLessons(long studyPlanId, ClassType classType);

        bool ExternLessonHasMarks(long lessonId);
    }
}
