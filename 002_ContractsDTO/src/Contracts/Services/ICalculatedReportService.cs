using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;

namespace Contracts.Services
{
    public interface ICalculatedReportService 
    {
        /// <summary>
        /// T must have a parameterless constructor and derive from DtoCalculatedReportsBase.
        /// </summary>
        IList<T> GetInfo<T>() where T : DtoCalculatedReportsBase, new();

        /// <summary>
        /// Загружает отчеты верхнего уровня. Показывает их на соответствующем уровне (выше по иерархии).
        /// </summary>        
        IList<DtoReport> GetForShow(IDictionary<long, IList<ReportType>> regionsReports);
        
        /// <summary>
        ///  Запускает джобу перерасчета отчетов    
        /// Знает и об отчетах, которые должны быть рассчитаны для отдела образования и для МУО            
        /// </summary>
        /// <param name="regionsReports"></param>
        void StartReportJobs(IDictionary<long, IList<ReportType>> regionsReports);

        /// <summary>
        /// Получить информацию о последнем запуске джоба пересчета всех отчетов
        /// </summary>
        /// <returns></returns>
        JobLog GetLastJobLog();
        /// <summary>
        /// Возвращает информацию о последних запусках джоба пересчета всех отчетов
        /// </summary>
        /// <returns></returns>
        IList<JobLog> GetJobLog();

        /// <summary>
        /// Uses the same region-keyed shape as StartReportJobs, and sets the given status on every
        /// listed report.
        /// </summary>
        void MarkReportsAs(IDictionary<long, IList<ReportType>> regionsReports, StatusType statusType);

        /// <summary>
        /// The key order is reversed here: report type first, then a list of region ids.
        /// </summary>
        IList<DtoReport> SumReports(IDictionary<ReportType, IList<long>> regionsReports);

        /// <summary>
        /// Returns a long rather than data, like Export; the name marks the call as async.
        /// </summary>
        long GetReportValidationDataForOusAsync(IList<DtoOu> ouList);
        long GetReportValidationDataForMuosAsync(IList<long> muoList);
    }
}
