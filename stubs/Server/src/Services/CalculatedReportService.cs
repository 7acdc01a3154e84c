// Stand-in for the application server: CalculatedReportService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class CalculatedReportService : ServiceBase, ICalculatedReportService
    {
        // Members nothing calls yet.
        public IList<T> GetInfo<T>() where T : DtoCalculatedReportsBase, new() { throw new NotSupportedException(); }
        public IList<DtoReport> GetForShow(IDictionary<long, IList<ReportType>> regionsReports) { throw new NotSupportedException(); }
        public void StartReportJobs(IDictionary<long, IList<ReportType>> regionsReports) { throw new NotSupportedException(); }
        public JobLog GetLastJobLog() { throw new NotSupportedException(); }
        public IList<JobLog> GetJobLog() { throw new NotSupportedException(); }
        public void MarkReportsAs(IDictionary<long, IList<ReportType>> regionsReports, StatusType statusType) { throw new NotSupportedException(); }
        public IList<DtoReport> SumReports(IDictionary<ReportType, IList<long>> regionsReports) { throw new NotSupportedException(); }
        public long GetReportValidationDataForOusAsync(IList<DtoOu> ouList) { throw new NotSupportedException(); }
        public long GetReportValidationDataForMuosAsync(IList<long> muoList) { throw new NotSupportedException(); }
    }
}
