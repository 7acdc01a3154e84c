// Stand-in for the application server: LessonService, the lessons of the study plans.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;
using Contracts.Services;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Server.Services
{
    public class LessonService : ServiceBase, ILessonService
    {
        public bool LessonHasMarks(long lessonId)
        {
            return Data.Marks.Any(m => m.LessonId == lessonId);
        }

        public bool SubjectHoursHasMarks(long subjectHoursId)
        {
            return Hours(subjectHoursId).Lessons.Any(l => LessonHasMarks(l.Id));
        }

        public bool SubjectHoursHasLessons(long subjectHoursId)
        {
            return Hours(subjectHoursId).Lessons.Count > 0;
        }

        public bool StudyPlanHasLessons(long studyPlanId)
        {
            return Plan(studyPlanId).Hours.Any(h => h.Lessons.Count > 0);
        }

        public bool StudyPlanHasMarks(long studyPlanId)
        {
            return Plan(studyPlanId).Hours.Any(h => SubjectHoursHasMarks(h.Id));
        }

        /// <summary>
        /// The extern lessons of the parallel in the OU's plans of the year.
        /// </summary>
        public IList<DtoSchoolClassLesson> GetExternLessons(long studyPlanId, ClassType classType)
        {
            return Data.AllLessons().Where(p => p.Key.OuId == Data.OuId && p.Key.StudyYearId == studyPlanId)
                .Select(p => p.Value).OfType<DtoExternLesson>().Where(l => l.ClassType == classType)
                .Select(l => new DtoSchoolClassLesson(l.Id, l.Subject.Subject, (int)l.SubjectHours.HoursFederal, (int)l.SubjectHours.HoursRegional,
                    (int)l.SubjectHours.HoursOu, l.Teacher == null ? null : l.Teacher.Fio, l.Students.Count, string.Empty, LessonType.Extern, l.Students)
                    {
                        SchoolClassName = l.GroupsText
                    }).ToList();
        }

        public bool ExternLessonHasMarks(long lessonId)
        {
            return LessonHasMarks(lessonId);
        }

        private static DtoSubjectHours Hours(long subjectHoursId)
        {
            return Data.StudyPlans.SelectMany(p => p.Plan.Hours).Single(h => h.Id == subjectHoursId);
        }

        private static DtoStudyPlanForClass Plan(long studyPlanForClassId)
        {
            return Data.StudyPlans.Single(p => p.Plan.Id == studyPlanForClassId).Plan;
        }
    }
}
