// Stand-in for the application server: CalculatedReportService. The regions are the MUOs of the data
// file; a report job computes the chosen reports of each MUO's OUs at once (the ones ReportService
// computes; any other ends in the Error state), keeps them with their states and logs the run.
// Validation runs at once too, as a finished task of the server's TaskService.
using System.Linq;
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class CalculatedReportService : ServiceBase, ICalculatedReportService
    {
        /// <summary>The validable reports the stand-in computes, under their names in the validation rules.</summary>
        private static readonly string[] Validable = {"76rik"};

        public IList<T> GetInfo<T>() where T : DtoCalculatedReportsBase, new()
        {
            return Data.Muos.Select(m => new T {RegionId = m.Id, RegionName = m.Name, ReportStatus = new Dictionary<ReportType, StatusType>(Statuses(m.Id))}).ToList();
        }

        /// <summary>The computed ones of the chosen reports; none computed is the user's mistake.</summary>
        public IList<DtoReport> GetForShow(IDictionary<long, IList<ReportType>> regionsReports)
        {
            var result = new List<DtoReport>();
            foreach (var region in regionsReports)
            {
                Dictionary<ReportType, DtoReport> reports;
                if (Data.CalculatedReports.TryGetValue(region.Key, out reports))
                    result.AddRange(region.Value.Where(reports.ContainsKey).Select(t => reports[t]));
            }
            if (result.Count == 0)
                throw new Contracts.Exceptions.IxmenexException("Выбранные отчеты еще не рассчитаны");
            return result;
        }

        public void StartReportJobs(IDictionary<long, IList<ReportType>> regionsReports)
        {
            int done = 0;
            var failed = new List<string>();
            foreach (var region in regionsReports)
            {
                foreach (var type in region.Value)
                {
                    try
                    {
                        if (!Data.CalculatedReports.ContainsKey(region.Key))
                            Data.CalculatedReports[region.Key] = new Dictionary<ReportType, DtoReport>();
                        Data.CalculatedReports[region.Key][type] = ReportService.Compute(type, Data.OusOfMuo(region.Key), Data.StudyYear, Data.Now);
                        Statuses(region.Key)[type] = StatusType.Completed;
                        done++;
                    }
                    catch (Exception e)
                    {
                        Statuses(region.Key)[type] = StatusType.Error;
                        failed.Add(e.Message);
                    }
                }
            }
            var message = string.Format("Рассчитано отчетов: {0}, с ошибкой: {1}", done, failed.Count);
            if (failed.Count > 0)
                message += ". " + string.Join("; ", failed.Distinct());
            Data.JobLogs.Add(new JobLog {Date = Data.Now, Message = message});
        }

        public JobLog GetLastJobLog()
        {
            return Data.JobLogs.LastOrDefault();
        }

        public IList<JobLog> GetJobLog()
        {
            return Enumerable.Reverse(Data.JobLogs).ToList();
        }

        public void MarkReportsAs(IDictionary<long, IList<ReportType>> regionsReports, StatusType statusType)
        {
            foreach (var region in regionsReports)
                foreach (var type in region.Value)
                    Statuses(region.Key)[type] = statusType;
        }

        /// <summary>Each report type over the OUs of all the chosen regions together.</summary>
        public IList<DtoReport> SumReports(IDictionary<ReportType, IList<long>> regionsReports)
        {
            return regionsReports.Select(r => ReportService.Compute(r.Key, r.Value.SelectMany(Data.OusOfMuo).ToList(), Data.StudyYear, Data.Now)).ToList();
        }

        /// <summary>Validates the reports computed for the OUs now.</summary>
        public long GetReportValidationDataForOusAsync(IList<DtoOu> ouList)
        {
            var reports = Validable.ToDictionary(name => name, name => ReportService.Compute(ValidableReportsContainer.Report2Report[name], ouList, Data.StudyYear, Data.Now));
            return Validate(new[] {"ОУ: " + string.Join(", ", ouList.Select(o => o.ShortName))}, new[] {reports});
        }

        /// <summary>Validates the reports that the jobs computed for each MUO.</summary>
        public long GetReportValidationDataForMuosAsync(IList<long> muoList)
        {
            return Validate(muoList.Select(id => Data.Muos.Single(m => m.Id == id).Name).ToList(),
                muoList.Select(id =>
                    {
                        Dictionary<ReportType, DtoReport> computed;
                        Data.CalculatedReports.TryGetValue(id, out computed);
                        return Validable.ToDictionary(name => name, name =>
                            {
                                DtoReport report = null;
                                if (computed != null) computed.TryGetValue(ValidableReportsContainer.Report2Report[name], out report);
                                return report;
                            });
                    }).ToList());
        }

        private static Dictionary<ReportType, StatusType> Statuses(long muoId)
        {
            if (!Data.ReportStatuses.ContainsKey(muoId))
                Data.ReportStatuses[muoId] = new Dictionary<ReportType, StatusType>();
            return Data.ReportStatuses[muoId];
        }

        /// <summary>
        /// Checks each set's reports by the rules: a report is there, all pupils of section 5 of
        /// 76-RIK (row 16) are counted by age (rows 1-14), and no age has more girls than pupils. The log has a line
        /// a set; the result is the container with every error.
        /// </summary>
        private static long Validate(IList<string> names, IList<Dictionary<string, DtoReport>> sets)
        {
            return new TaskService().Start(result =>
            {
                var errors = new List<ReportValidationError>();
                for (int i = 0; i < sets.Count; i++)
                {
                    var found = new List<ReportValidationError>();
                    var container = new ValidableReportsContainer {Reports = new Dictionary<ReportType, IValidableReport>(), Errors = found};
                    foreach (var report in sets[i])
                    {
                        if (report.Value == null)
                            found.Add(new ReportValidationError {Report = report.Key, RuleId = "Контроль #1", Rule = "Отчет рассчитан", Remark = names[i] + ": отчет не рассчитан"});
                        else
                            container.Reports[ValidableReportsContainer.Report2Report[report.Key]] = (IValidableReport)report.Value;
                    }
                    if (container.Reports.ContainsKey(ReportType.Rik76_2009))
                    {
                        decimal sum = 0;
                        for (int row = 1; row <= 14; row++)
                        {
                            sum += container.GetValue("76rik", "5", row.ToString(), "7");
                            if (container.GetValue("76rik", "5", row.ToString(), "8") > container.GetValue("76rik", "5", row.ToString(), "7"))
                                found.Add(new ReportValidationError {Report = "76rik", RuleId = "Контроль #3", Rule = "р.5 гр.8 <= гр.7", Remark = names[i] + ": строка " + row});
                        }
                        var all = container.GetValue("76rik", "5", "16", "3");
                        if (all != sum)
                            found.Add(new ReportValidationError {Report = "76rik", RuleId = "Контроль #2", Rule = "р.5 стр.16 = сумма стр.1-14 гр.7", Remark = names[i] + ": " + all + " <> " + sum});
                    }
                    errors.AddRange(found);
                    result.AddResult(string.Format("{0}: ошибок {1}", names[i], found.Count), (i + 1) / (double)sets.Count);
                }
                result.FinalResult = new ValidableReportsContainer {Errors = errors};
            }, null, null);
        }
    }
}
