// Stand-in for the application server: LessonService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class LessonService : ServiceBase, ILessonService
    {
        // Members nothing calls yet.
        public bool LessonHasMarks(long lessonId) { throw new NotSupportedException(); }
        public bool SubjectHoursHasMarks(long subjectHoursId) { throw new NotSupportedException(); }
        public bool SubjectHoursHasLessons(long subjectHoursId) { throw new NotSupportedException(); }
        public bool StudyPlanHasLessons(long studyPlanId) { throw new NotSupportedException(); }
        public bool StudyPlanHasMarks(long studyPlanId) { throw new NotSupportedException(); }
        public IList<DtoSchoolClassLesson> GetExternLessons(long studyPlanId, ClassType classType) { throw new NotSupportedException(); }
        public bool ExternLessonHasMarks(long lessonId) { throw new NotSupportedException(); }
    }
}
