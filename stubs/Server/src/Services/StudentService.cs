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
using System.Linq;

namespace Server.Services
{
    public class StudentService : ServiceBase, IStudentService
    {
        /// <summary>
        /// Each child becomes a pupil of the current OU in his group, with no class.
        /// </summary>
        public void SaveNewKinders(IList<DtoNewKinder> kinders)
        {
            foreach (var kinder in kinders)
            {
                Data.Students.Add(new ServerData.StudentRecord
                {
                    Student = new DtoStudent(kinder.LkNumber, null, kinder.Fio.Trim(), Data.Students.Max(s => s.Student.Id) + 1, kinder.Birthdate, kinder.Sex),
                    OuId = Data.OuId,
                    Group = kinder.Group
                });
            }
        }

        /// <summary>
        /// The current OU's groups with the number of children in each.
        /// </summary>
        public IList<DtoKinderGroup> GetKinderGroups()
        {
            return Data.KinderGroups.Where(g => g.Key == Data.OuId)
                .Select(g => new DtoKinderGroup {NameGroup = g.Value, KinderCount = Kinders(g.Value).Count()}).ToList();
        }

        public IList<DtoNewKinder> GetKinderListByGroup(string nameGroup)
        {
            return Kinders(nameGroup).Select(s =>
                {
                    var fio = s.Student.Fio.Split(' ');
                    return new DtoNewKinder
                    {
                        Id = s.Student.Id, LkNumber = s.Student.LkNumber, Family = fio[0], Name = fio.Length > 1 ? fio[1] : null,
                        Surname = fio.Length > 2 ? fio[2] : null, Birthdate = s.Student.BirthDate, Sex = s.Student.Sex, Group = s.Group
                    };
                }).ToList();
        }

        private static IEnumerable<ServerData.StudentRecord> Kinders(string group)
        {
            return Data.Students.Where(s => s.OuId == Data.OuId && s.Group == group);
        }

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
        public long SaveKinderCard(DtoStudentCard studentCard) { throw new NotSupportedException(); }
        public bool IsCurrentUserClassMaster(long studentId) { throw new NotSupportedException(); }
        public int GetStudentOrderCount(long studentId) { throw new NotSupportedException(); }
        public IList<DtoStudentInClass> GetAllSicForStudent(long id) { throw new NotSupportedException(); }
        public DtoSchoolClass GetSCForDefaultStudyType(long id, DateTime date) { throw new NotSupportedException(); }
        public IList<DtoStudentInProfile> GetStudentsForClassType(ClassType classType) { throw new NotSupportedException(); }
        public IList<DtoStudentInProfile> GetStudentsForProfileGroup(long profileGroupId) { throw new NotSupportedException(); }
    }
}
