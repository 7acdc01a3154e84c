using Contracts.DTO.Profile;
using Iesi.Collections.Generic;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Kinder;
using Contracts.DTO.StudentCard;
using Contracts.DTO.StudersPad;
using System;

namespace Contracts.Services
{
    /// <summary>
    /// Student records, their cards, lists and history, and preschool children.
    /// </summary>
    public interface IStudentService
    {
        IList<DtoStudent> GetStudents(long schoolClassId);
        IList<DtoStudent> GetStudents(IList<IHasId> students);
        DtoStudentCard GetStudentCard(long studentId);

        /// <summary>
        /// Returns the student id.
        /// </summary>
        long SaveStudentCard(DtoStudentCard studentCard);

        void SaveNewStudents(IList<DtoNewStudent> newStudents);

        /// <summary>
        /// Meant only for students that are still new.
        /// </summary>
        void DeleteNewStudent(long studentId);

        IDictionary<StudentType, int> GetStudentCountByType();

        IList<DtoStudentBaseGridItem> GetStudentListByType(StudentType studentType);

        DtoEduHistory GetStudentEduHistory(long studentId);

        /// <summary>
        /// Lists the students whose name starts with the given letter.
        /// </summary>
        IList<DtoAlphabetBook> GetStudentsForAlphabetBook(char letter);

        /// <summary>
        /// Сохраняет карточку студента в выделенном бинарном 
        /// псевдоофрмате (читается теми программами, которые когда-то были 
        /// определены, как подходящие для чтения)
        /// </summary>
        KeyValuePair<string, byte[]> SaveXmlStudentCard(long studentId);

        /// <summary>
        /// Загрузка карточки студента из XML
        /// </summary>
        /// <param name="encryptedCard">XML</param>
        /// <returns>Идентификатор студента</returns>
        long LoadXmlStudentCard(byte[] encryptedCard);

        /// <summary>
        /// Moves all the given students to the new class type in one call.
        /// </summary>
        void ChangeClassType(IList<IHasId> studentIds, ClassType classType);

        IList<DtoSubject> GetForStudent(long studentId);

        string GetSchoolClassName(long studentId);

        /// <summary>
        /// date may be null; then the date is not used to narrow the search.
        /// </summary>
        IList<DtoFindStudent> FindStudents(string family, string name, string patronymic, DateTime? date);

        DtoDeviation GetStudentDeviation(long studentId);

        void SaveNewKinders(IList<DtoNewKinder> kinders);

        IList<DtoKinderGroup> GetKinderGroups();

        IList<DtoNewKinder> GetKinderListByGroup(string nameGroup);

        /// <summary>
        /// Preschool children use the same card dto as students.
        /// </summary>
        long SaveKinderCard(DtoStudentCard studentCard);

        bool IsCurrentUserClassMaster(long studentId);

        int GetStudentOrderCount(long studentId);

        IList<DtoStudentInClass> GetAllSicForStudent(long id);
        /// <summary>
        /// Finds the class the student is in for the default study type at the given date.
        /// </summary>
        DtoSchoolClass GetSCForDefaultStudyType(long id, DateTime date);

        /// <summary>
        /// The students of one grade that may be put into a profile group.
        /// </summary>
        IList<DtoStudentInProfile> GetStudentsForClassType(ClassType classType);

        IList<DtoStudentInProfile> GetStudentsForProfileGroup(long profileGroupId);

        /// <summary>
        /// The externs of one grade, as students that may be put into an extern lesson.
        /// </summary>
        IList<Contracts.DTO.SchoolClass.DtoStudentInLesson> GetExterns(ClassType classType);
    }
}
