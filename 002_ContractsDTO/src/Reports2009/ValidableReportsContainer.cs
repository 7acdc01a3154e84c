using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;

namespace Contracts.DTO.Reports2009
{
    /// <summary>
    /// Holds the reports being validated and answers formula lookups for the values of report
    /// cells.
    /// </summary>
    [Serializable]
    public class ValidableReportsContainer : IValidableReportsContainer
    {
        /// <summary>
        /// Маппинг метода получения отчета по имени на тип отчета
        /// </summary>
        private static IDictionary<string, ReportType> report2report;
        /// <summary>
        /// Маппинг метода получения отчета по имени на тип отчета
        /// </summary>
        public static IDictionary<string, ReportType> Report2Report
        {
            get
            {
                // The dictionary is built lazily without a lock. If two threads read it for the
                // first time together, each may build its own instance, but both hold the same
                // content.
                if (report2report == null)
                {
                    // Keys are case-sensitive, so "SV_1" is not found and the lookup throws.
                    // Adding a report type means adding its key here as well as an entry in
                    // Reports.
                    report2report = new Dictionary<string, ReportType>
                    {
                        {"83rikp",ReportType.Rik83Svod_2009},
                        {"83rik",ReportType.Rik83_2009},
                        {"d4",ReportType.D4},
                        {"d6",ReportType.D6},
                        {"d7",ReportType.D7},
                        {"d8",ReportType.D8},
                        {"d9",ReportType.D9},
                        {"d12",ReportType.D12},
                        {"sv_1",ReportType.Sv1},
                        {"osh1",ReportType.Osh1},
                        {"76rik",ReportType.Rik76_2009},
                        {"76riki",ReportType.Rik76Internats_2009},
                    };
                }
                return report2report;
            }
        }

        /// <summary>
        /// Отдает значение расчетного показателя.<br/>
        /// Метод используется при формировании отчетов.
        /// </summary>
        /// <param name="reportName">Имя запрошенного отчета</param>
        /// <param name="part">Часть отчета</param>
        /// <param name="row">Номер строки</param>
        /// <param name="column">Номер колонки</param>
        /// <returns>Значение показателя</returns>
        public decimal GetValue(string reportName, string part, string row, string column)
        {
            // An unknown report name throws IxmenexException, not KeyNotFoundException. A null name
            // makes the dictionary throw ArgumentNullException.
            if (!Report2Report.ContainsKey(reportName))
            {
                throw new IxmenexException(string.Format("Неподдерживаемый тип отчета '{0}'", reportName));
            }
            return GetValue(Report2Report[reportName], part, row, column);
        }

        /// <summary>
        /// Отдает значение расчетного показателя.<br/>
        /// Метод используется при формировании отчетов.
        /// </summary>
        /// <param name="reportType">Тип запрошенного отчета</param>
        /// <param name="part">Часть отчета</param>
        /// <param name="row">Номер строки</param>
        /// <param name="column">Номер колонки</param>
        /// <returns>Значение показателя</returns>
        private decimal GetValue(ReportType reportType, string part, string row, string column)
        {
            // The name may be known here while the container holds no data for it. That case fails
            // separately, with its own message.
            if (!Reports.ContainsKey(reportType))
            {
                throw new IxmenexException(string.Format("Отсутствуют данные запрошенного отчета '{0}'", reportType));
            }

            int reportRow;
            int reportColumn;
            // The numeric overload is used only when both row and column parse as int. For
            // example, row "12" with column "3" goes numeric, but row "12a" with column "3" falls
            // back to the string overload.
            if (int.TryParse(column, out reportColumn) && int.TryParse(row, out reportRow))
            {
                return Reports[reportType].GetValue(part, reportRow, reportColumn);
            }

            return Reports[reportType].GetValue(part, row, column);
        }

        #region Члены IValidableReportsContainer

        /// <summary>
        /// Набор валидируемых отчетов
        /// </summary>
        public IDictionary<ReportType, IValidableReport> Reports { get; set; }

        /// <summary>
        /// Ошибки валидации
        /// </summary>
        public IList<ReportValidationError> Errors { get; set; }

        #endregion
    }
}
