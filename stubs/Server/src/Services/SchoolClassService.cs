// Stand-in for the application server: SchoolClassService.
using System.Linq;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using Contracts.DTO.SchoolClass;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class SchoolClassService : ServiceBase, ISchoolClassService
    {
        // Members nothing calls yet.
        public IList<DtoSchoolClass> GetSchoolClasses(long studyPlanId, DateTime now) { throw new NotSupportedException(); }
        public IList<DtoSchoolClass> GetSchoolClasses(ClassType? classType) { throw new NotSupportedException(); }
        public IDictionary<ClassType, IList<string>> GetExistLettersForParrallels() { throw new NotSupportedException(); }
        public void SaveNewSchoolClass(DtoNewSchoolClass dtoNewSchoolClass) { throw new NotSupportedException(); }
        public bool DeleteSchoolClass(long id) { throw new NotSupportedException(); }
        public DtoSchoolClassView GetDtoSchoolClassView(long id) { throw new NotSupportedException(); }
        public DtoSchoolClass GetDtoSchoolClass(long id) { throw new NotSupportedException(); }
        public long SaveSchoolClass(DtoSchoolClassView dto) { throw new NotSupportedException(); }
        public IList<DtoSchoolClass> GetSchoolClassesByDate(DateTime date) { throw new NotSupportedException(); }
        public IList<DtoSchoolClassParallel> GetClassStructure(long studyYearId) { throw new NotSupportedException(); }
        /// <summary>The current OU's classes in the current study year (the reports' class choice).</summary>
        public IList<DtoSchoolClass> GetSchoolClasses()
        {
            return Data.SchoolClasses.Where(c => c.OuId == Data.OuId && c.StudyYearId == Data.StudyYear.Id).Select(c => c.SchoolClass).ToList();
        }
        public IList<DtoClassComplect> GetClassComplectList() { throw new NotSupportedException(); }
        public void RemoveClassComplect(long id) { throw new NotSupportedException(); }
        public IList<DtoSchoolClassPad> GetSchoolClassesForPad(long id, DateTime date) { throw new NotSupportedException(); }
        public void SaveClassComplect(DtoClassComplect dtoClassComplect) { throw new NotSupportedException(); }
        public IList<DtoSchoolClass> GetClassesByClassMaster(long workerId, long studyPlanId) { throw new NotSupportedException(); }
        public long GetClassesAndComplectsCountWithOutCorrByRange(long studyPlanId, ClassType min, ClassType max) { throw new NotSupportedException(); }
        public long GetClassesAndComplectsCountByRange(long studyPlanId, ClassType min, ClassType max) { throw new NotSupportedException(); }
        public string AddClassToClassComplect(long schoolClassId, long classComplectId) { throw new NotSupportedException(); }
        public bool IsCurrentUserClassMaster(long schoolClassId) { throw new NotSupportedException(); }
        public void SaveProfileGroup(DtoProfileGroup profileGroup) { throw new NotSupportedException(); }
        public void RemoveProfileGroup(long profileGroupId) { throw new NotSupportedException(); }
        public bool IsProfileGroupTextUsed(long profileGroupId, string text) { throw new NotSupportedException(); }
        public IDictionary<ClassType, long> GetExternCountsForPad(long studyPlanId, DateTime date) { throw new NotSupportedException(); }
        public IList<DtoProfileGroup> GetProfileGroupsForPad(long studyPlanId, DateTime date) { throw new NotSupportedException(); }
    }
}
