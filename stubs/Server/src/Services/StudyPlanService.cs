// Stand-in for the application server: StudyPlanService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class StudyPlanService : ServiceBase, IStudyPlanService
    {
        // Members nothing calls yet.
        public IList<DtoStudyPlanForClassPad> GetStudyPlans() { throw new NotSupportedException(); }
        public IList<DtoStudyPlanForClassPad> GetStudyPlansForClasses(long studyYearId) { throw new NotSupportedException(); }
        public IList<DtoSubjectHours> GetSubjHoursForPlan(long studyPlanForClassId) { throw new NotSupportedException(); }
        public void CopyPlan(long studyPlanForClassId) { throw new NotSupportedException(); }
        public void CreateStudyPlanForClass(DtoAddStudyPlan studyPlan) { throw new NotSupportedException(); }
        public bool DeleteStudyPlan(long studyPlanForClassId) { throw new NotSupportedException(); }
        public void RenameStudyPlan(long id, string name) { throw new NotSupportedException(); }
        public DtoStudyPlanForClass GetStudyPlanForClass(long studyPlanForClassId) { throw new NotSupportedException(); }
        public double GetFederalHours(long studyPlanForClassId, GroupSubject groupSubject) { throw new NotSupportedException(); }
        public double GetRegionalHours(long studyPlanForClassId, GroupSubject groupSubject) { throw new NotSupportedException(); }
        public long Save(DtoStudyPlanForClass plan) { throw new NotSupportedException(); }
        public DtoStudyPlan Get(long ouId, long studyYearId) { throw new NotSupportedException(); }
        public long CreateStudyPlan(long studyYearId, IList<DtoSchoolClassParallel> schoolClassParallels) { throw new NotSupportedException(); }
        public DtoLessonInStudyPlan GetLessonInStudyPlan(long lessonId) { throw new NotSupportedException(); }
        public long SaveLesson(DtoLessonInStudyPlan dtoLesson) { throw new NotSupportedException(); }
        public DtoStudyYear GetStudyYear(int yearNumber) { throw new NotSupportedException(); }
    }
}
