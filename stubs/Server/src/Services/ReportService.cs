// Stand-in for the application server: ReportService.
using Contracts;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports2009.Rik83;
using Contracts.DTO.Reports;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class ReportService : ServiceBase, IReportService
    {
        // Members nothing calls yet.
        public IList<ReportTypeEx> GetReportList(ReportGroupType reportGroupType) { throw new NotSupportedException(); }
        public DtoReport GenerateGosReport(ReportType reportType, IList<DtoOu> ouList, long studyYearId) { throw new NotSupportedException(); }
        public DtoReport GenerateGosReport2009(ReportType reportType, IList<DtoOu> ouList, DateTime date) { throw new NotSupportedException(); }
        public DtoReport GenerateOtherReport(ReportType reportType, IList<DtoOu> dtoOuList, long studyYearId) { throw new NotSupportedException(); }
        public DtoReport GeneratePeriodReport(ReportType reportType, IList<DtoOu> ouList, DateTime beginDate, DateTime endDate) { throw new NotSupportedException(); }
        public DtoReport GenerateDateReport(ReportType reportType, IList<DtoOu> ouList, DateTime date) { throw new NotSupportedException(); }
        public DtoReport GenerateMovementReport(bool corClass, bool dayClass, bool evnClass, DateTime beginDate, DateTime endDate, IList<DtoOu> ouList) { throw new NotSupportedException(); }
        public DtoReport GenerateSubjectTeacherReport(long workerId, StandardMarkType standardMarkType, DateTime date) { throw new NotSupportedException(); }
        public DtoReport GenerateClassRukReport(bool group, long? signerStavkaId, DateTime date) { throw new NotSupportedException(); }
        public DtoReport GeneratePrintValvalixCardReport(long studentId) { throw new NotSupportedException(); }
        public DtoReport GenerateT2Report(long workerId) { throw new NotSupportedException(); }
        public DtoReport GenerateStudentInClassReport(long? schoolClassId, Sex? sex, bool byBirthDate, Period birthPeriod, string mask) { throw new NotSupportedException(); }
        public DtoReport GenerateClassMasterReport(long schoolClassId, StandardMarkType standardMarkType) { throw new NotSupportedException(); }
        public DtoReport GenerateStudyPeriodResultReport(IList<DtoOu> ouList, DateTime date, StandardMarkType standardMarkType) { throw new NotSupportedException(); }
        public DtoReport GenerateStudentTabelReport(long studentId) { throw new NotSupportedException(); }
        public DtoReport GenerateEgeReport(IList<DtoOu> ouList, bool bySubject) { throw new NotSupportedException(); }
        public DtoReport GenerateOtherTestReport(IList<DtoOu> ouList, bool bySubject, long testId) { throw new NotSupportedException(); }
        public IList<DtoRik83DataHelper> GetRik83DataHelpers() { throw new NotSupportedException(); }
        public IList<DtoRik83DataHelper> GetRik83DataHelpers(IList<long> workerIds) { throw new NotSupportedException(); }
        public void SaveRik83DataPreview(IList<DtoRik83DataHelper> data) { throw new NotSupportedException(); }
        public T GetReportGenerator<T>(ReportType reportType) where T : class { throw new NotSupportedException(); }
        public DtoReport SumReports(IList<DtoReport> dtoReports) { throw new NotSupportedException(); }
    }
}
