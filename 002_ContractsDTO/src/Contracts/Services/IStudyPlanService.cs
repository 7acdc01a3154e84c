/*
 * Declares the contract for managing study plans: listing them, optionally for one study year,
 * reading subject hours and federal or regional hour totals per subject group, and creating,
 * copying, renaming, saving or deleting plans and their lessons.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;
using Contracts.DTO.StudyPlan;

namespace Contracts.Services
{
    public interface IStudyPlanService
    {
        IList<DtoStudyPlanForClassPad> GetStudyPlans();
        IList<DtoStudyPlanForClassPad> GetStudyPlansForClasses(long studyYearId);
        IList<DtoSubjectHours> GetSubjHoursForPlan(long studyPlanForClassId);
        void CopyPlan(long studyPlanForClassId);
        void CreateStudyPlanForClass(DtoAddStudyPlan studyPlan);
        /// <summary>
        /// The only mutator returning a bool; the others return nothing or a long.
        /// </summary>
        bool DeleteStudyPlan(long studyPlanForClassId);
        void RenameStudyPlan(long id, string name);
        DtoStudyPlanForClass GetStudyPlanForClass(long studyPlanForClassId);
        /// <summary>
        /// Both hour queries return a double, so hour totals may be fractional.
        /// </summary>
        double GetFederalHours(long studyPlanForClassId, GroupSubject groupSubject);
        double GetRegionalHours(long studyPlanForClassId, GroupSubject groupSubject);
        long Save(DtoStudyPlanForClass plan);
        DtoStudyPlan Get(long ouId, long studyYearId);
        long CreateStudyPlan(long studyYearId, IList<DtoSchoolClassParallel> schoolClassParallels);
        DtoLessonInStudyPlan GetLessonInStudyPlan(long lessonId);
        long SaveLesson(DtoLessonInStudyPlan dtoLesson);
        DtoStudyYear GetStudyYear(int yearNumber);
    }
}
