using System.Collections.Generic;
using System.Data;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.DTO.Test;

namespace Contracts.Services
{
    /// <summary>
    /// Final tests for an educational unit, with their participants, groups and marks, each scoped
    /// by test id and subject id.
    /// </summary>
    public interface ITestService
    {
        /// <summary>
        /// Возвращает список тестов для заданного ОУ
        /// </summary>
        IList<DtoTest> GetAll(long appServId);
        /// <summary>
        /// Возвращает список тестов для заданного ОУ
        /// </summary>
        IList<DtoTest> GetAllForReport(long appServId);
        /// <summary>
        /// Сохраняет информациюоб итоговой работе
        /// </summary>
        long Save(DtoTest dtoTest);
        /// <summary>
        /// Удаляет итоговую работу
        /// </summary>
        /// <param name="testId">ID-итоговой работы</param>
        void Delete(long testId);
        /// <summary>
        /// Возвращщает итоговую работу по ее Id
        /// </summary>
        DtoTest Get(long testId);
        /// <summary>
        /// Сохраняет всю необходимую информацию об участниках работы, а так же разделении по группам
        /// </summary>
        void SaveParticipants(DtoTestParticipants dtoTest);
        /// <summary>
        /// Возвращает список всех участников заданного типа (Для 11-го класса, Для 3-го класса и т.д.)
        /// </summary>
        IList<DtoTestParticipant> GetParticipants(TestParticipantsType type);
        /// <summary>
        /// Возвращает участников тестовой работы по ее Id
        /// </summary>
        DtoTestParticipants GetTestParticipants(long testId, long subjectId);
        /// <summary>
        /// Возвращает результаты тестовой работы по ее Id
        /// </summary>
        DtoTestMarks GetTestMarks(long testId, long subjectId);
        /// <summary>
        /// Сохраняет результаты итоговой работы
        /// </summary>
        void SaveMarks(DtoTestMarks dtoTest);
        /// <summary>
        /// Перепроверяет участников (и учащихся и групп участников) итоговой работы и устанавливает отметки isParticipant = false у тех, кого уже нет в списках учащихся
        /// </summary>
        bool CheckParticipants(long testId, long subjId);

        /// <summary>
        /// Imports marks for a test and subject from table rows, returning a message per imported
        /// mark.
        /// </summary>
        IDictionary<XmlTestMark, string> ImportMarks(long testId, long subjectId, DataTable dataTable);

        /// <summary>
        /// The files of the export to the EGE base for the given exam days.
        /// </summary>
        DtoEgeExportData MakeEgeData(DtoEgeExamDay[] days);
    }
}
