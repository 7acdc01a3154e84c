/*
 * Declares school class work: lists by study plan, grade or date, plus creation, editing and
 * deletion of classes. It also covers class complects, profile groups, and counts for the pad
 * views. Classes are joined to a complect by id, with a string result.
 */
using Contracts.DTO.Profile;
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.SchoolClass;

namespace Contracts.Services
{
    public interface ISchoolClassService
    {
        IList<DtoSchoolClass> GetSchoolClasses(long studyPlanId, DateTime now);

        IList<DtoSchoolClass> GetSchoolClasses(ClassType? classType);
        IDictionary<ClassType, IList<string>> GetExistLettersForParrallels();

        void SaveNewSchoolClass(DtoNewSchoolClass dtoNewSchoolClass);

        bool DeleteSchoolClass(long id);

        DtoSchoolClassView GetDtoSchoolClassView(long id);

        DtoSchoolClass GetDtoSchoolClass(long id);

        /// <summary>
        /// Takes the same DtoSchoolClassView shape that GetDtoSchoolClassView returns, and gives
        /// back a long.
        /// </summary>
        long SaveSchoolClass(DtoSchoolClassView dto);

        IList<DtoSchoolClass> GetSchoolClassesByDate(DateTime date);

        IList<DtoSchoolClassParallel> GetClassStructure(long studyYearId);
        IList<DtoSchoolClass> GetSchoolClasses();
        IList<DtoClassComplect> GetClassComplectList();
        void RemoveClassComplect(long id);
        IList<DtoSchoolClassPad> GetSchoolClassesForPad(long id, DateTime date);
        void SaveClassComplect(DtoClassComplect dtoClassComplect);
        IList<DtoSchoolClass> GetClassesByClassMaster(long workerId, long studyPlanId);
        /// <summary>
        /// Both range counts take a study plan and a lowest and highest ClassType. This one is the
        /// WithOutCorr variant of the count that follows.
        /// </summary>
        long GetClassesAndComplectsCountWithOutCorrByRange(long studyPlanId,
                                                ClassType min, ClassType max);
        long GetClassesAndComplectsCountByRange(long studyPlanId, 
                                                ClassType min, ClassType max);

        string AddClassToClassComplect(long schoolClassId, long classComplectId);

        /// <summary>
        /// Keyed by school class id; IStudentService asks the same question keyed by student id.
        /// </summary>
        bool IsCurrentUserClassMaster(long schoolClassId);

        /// <summary>
        /// A group with Id -1 is new.
        /// </summary>
        void SaveProfileGroup(DtoProfileGroup profileGroup);

        void RemoveProfileGroup(long profileGroupId);

        /// <summary>
        /// Whether another profile group than the one with this id already has the text.
        /// </summary>
        bool IsProfileGroupTextUsed(long profileGroupId, string text);

        /// <summary>
        /// The number of extern students of each grade on the date.
        /// </summary>
        IDictionary<ClassType, long> GetExternCountsForPad(long studyPlanId, DateTime date);

        /// <summary>
        /// Takes the same study plan and date arguments as GetExternCountsForPad above.
        /// </summary>
        IList<DtoProfileGroup> GetProfileGroupsForPad(long studyPlanId, DateTime date);
    }
}
