using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009.Rik83;

namespace Contracts.Services
{
    /// <summary>
    /// Building of reports; most methods take a set of institutions and a year or a date.
    /// </summary>
    public interface IReportService
    {
        IList<ReportTypeEx> GetReportList(ReportGroupType reportGroupType);

        /// <summary>
        /// Two forms of the state report: one by study year and one by date.
        /// </summary>
        DtoReport GenerateGosReport(ReportType reportType, IList<DtoOu> ouList, long studyYearId);
        DtoReport GenerateGosReport2009(ReportType reportType, IList<DtoOu> ouList, DateTime date);
        DtoReport GenerateOtherReport(ReportType reportType, IList<DtoOu> dtoOuList, long studyYearId);
        DtoReport GeneratePeriodReport(ReportType reportType, IList<DtoOu> ouList, DateTime beginDate, DateTime endDate);
        DtoReport GenerateDateReport(ReportType reportType, IList<DtoOu> ouList, DateTime date);
        /// <summary>
        /// The three flags choose which kinds of classes are counted.
        /// </summary>
        DtoReport GenerateMovementReport(bool corClass, bool dayClass, bool evnClass, DateTime beginDate, DateTime endDate, IList<DtoOu> ouList); 
        DtoReport GenerateSubjectTeacherReport(long workerId, StandardMarkType standardMarkType, DateTime date);
        DtoReport GenerateClassRukReport(bool group, long? signerStavkaId, DateTime date);
        DtoReport GeneratePrintValvalixCardReport(long studentId);
        DtoReport GenerateT2Report(long workerId);
        /// <summary>
        /// Null schoolClassId or null sex means no filter on that field.
        /// </summary>
        DtoReport GenerateStudentInClassReport(long? schoolClassId, Sex? sex, bool byBirthDate, Period birthPeriod, string mask);
        DtoReport GenerateClassMasterReport(long schoolClassId, StandardMarkType standardMarkType);
        DtoReport GenerateStudyPeriodResultReport(IList<DtoOu> ouList, DateTime date, StandardMarkType standardMarkType);
        DtoReport GenerateStudentTabelReport(long studentId);
        DtoReport GenerateEgeReport(IList<DtoOu> ouList, bool bySubject);
        /// <summary>
        /// Получить отчет по тестированию 
        /// </summary>
        /// <param name="ouList"> Образовательные учреждения </param>
        /// <param name="bySubject"> По предметам или по классам </param>
        /// <param name="testId"> Номер тестирования </param>
        DtoReport GenerateOtherTestReport(IList<DtoOu> ouList, bool bySubject, long testId);

        IList<DtoRik83DataHelper> GetRik83DataHelpers();
        /// <summary>
        /// Limits the data to the given workers.
        /// </summary>
        IList<DtoRik83DataHelper> GetRik83DataHelpers(IList<long> workerIds);

        /// <summary>
        /// Saves the corrected data that later reports will use.
        /// </summary>
        void SaveRik83DataPreview(IList<DtoRik83DataHelper> data);

        /// <summary>
        /// Создание генератора отчётов определённого типа.
        /// </summary>
        /// <typeparam name="T"> Тип создаваемого генератора.</typeparam>
        /// <param name="reportType"> Тип отчета, который будет строиться.</param>
        /// <returns> Генератор отчётов.</returns>
        T GetReportGenerator<T>(ReportType reportType) where T : class;

        /// <summary>
        /// Соединить два отчета в один
        /// </summary>
        /// <param name="dtoReports">Два отчета, которые необходимо соединить</param>
        /// <returns>Сумма двух отчетов</returns>
        DtoReport SumReports(IList<DtoReport> dtoReports);
    }
}
