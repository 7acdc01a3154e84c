// Stand-in for the application server: StudentService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Kinder;
using Contracts.DTO.Profile;
using Contracts.DTO.StudentCard;
using Contracts.DTO.StudersPad;
using Contracts.DTO;
using Contracts.Services;
using Iesi.Collections.Generic;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class StudentService : ServiceBase, IStudentService
    {
        // Members nothing calls yet.
        public IList<DtoStudent> GetStudents(long schoolClassId) { throw new NotSupportedException(); }
        public IList<DtoStudent> GetStudents(IList<IHasId> students) { throw new NotSupportedException(); }
        public DtoStudentCard GetStudentCard(long studentId) { throw new NotSupportedException(); }
        public long SaveStudentCard(DtoStudentCard studentCard) { throw new NotSupportedException(); }
        public void SaveNewStudents(IList<DtoNewStudent> newStudents) { throw new NotSupportedException(); }
        public void DeleteNewStudent(long studentId) { throw new NotSupportedException(); }
        public IDictionary<StudentType, int> GetStudentCountByType() { throw new NotSupportedException(); }
        public IList<DtoStudentBaseGridItem> GetStudentListByType(StudentType studentType) { throw new NotSupportedException(); }
        public DtoEduHistory GetStudentEduHistory(long studentId) { throw new NotSupportedException(); }
        public IList<DtoAlphabetBook> GetStudentsForAlphabetBook(char letter) { throw new NotSupportedException(); }
        public KeyValuePair<string, byte[]> SaveXmlStudentCard(long studentId) { throw new NotSupportedException(); }
        public long LoadXmlStudentCard(byte[] encryptedCard) { throw new NotSupportedException(); }
        public void ChangeClassType(IList<IHasId> studentIds, ClassType classType) { throw new NotSupportedException(); }
        public IList<DtoSubject> GetForStudent(long studentId) { throw new NotSupportedException(); }
        public string GetSchoolClassName(long studentId) { throw new NotSupportedException(); }
        public IList<DtoFindStudent> FindStudents(string family, string name, string patronymic, DateTime? date) { throw new NotSupportedException(); }
        public DtoDeviation GetStudentDeviation(long studentId) { throw new NotSupportedException(); }
        public void SaveNewKinders(IList<DtoNewKinder> kinders) { throw new NotSupportedException(); }
        public IList<DtoKinderGroup> GetKinderGroups() { throw new NotSupportedException(); }
        public IList<DtoNewKinder> GetKinderListByGroup(string nameGroup) { throw new NotSupportedException(); }
        public long SaveKinderCard(DtoStudentCard studentCard) { throw new NotSupportedException(); }
        public bool IsCurrentUserClassMaster(long studentId) { throw new NotSupportedException(); }
        public int GetStudentOrderCount(long studentId) { throw new NotSupportedException(); }
        public IList<DtoStudentInClass> GetAllSicForStudent(long id) { throw new NotSupportedException(); }
        public DtoSchoolClass GetSCForDefaultStudyType(long id, DateTime date) { throw new NotSupportedException(); }
        /// <summary>
        /// The pupils of the OU's classes of the parallel in the current study year.
        /// </summary>
        public IList<DtoStudentInProfile> GetStudentsForClassType(ClassType classType)
        {
            var classes = new SchoolClassService().GetSchoolClasses(classType);
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.SelectMany(classes, c => System.Linq.Enumerable.Select(Data.ClassStudents(c.Id),
                s => new DtoStudentInProfile {Id = s.Student.Id, Fio = SchoolClassService.ToFio(s.Student.Fio), SchoolClass = c.Title})));
        }
        public IList<DtoStudentInProfile> GetStudentsForProfileGroup(long profileGroupId)
        {
            var group = System.Linq.Enumerable.Single(Data.ProfileGroups, p => p.Group.Id == profileGroupId);
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(GetStudentsForClassType(group.Group.ClassType.Value), s => group.StudentIds.Contains(s.Id)));
        }
        /// <summary>
        /// The externs of the session's OU in the parallel.
        /// </summary>
        public IList<Contracts.DTO.SchoolClass.DtoStudentInLesson> GetExterns(ClassType classType)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(Data.Students,
                s => s.OuId == Data.OuId && Data.Externs.ContainsKey(s.Student.Id) && Data.Externs[s.Student.Id] == classType),
                s => new Contracts.DTO.SchoolClass.DtoStudentInLesson(s.Student.Id, "экстернат", SchoolClassService.ToFio(s.Student.Fio))));
        }
    }
}
