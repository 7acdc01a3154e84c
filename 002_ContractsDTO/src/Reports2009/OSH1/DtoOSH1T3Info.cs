/*
 * Carries one line of OSH1 table 3 as a serializable report line holding four integer cells, each
 * 0 until set.
 */
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 3
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T3Info : AbstractReport.ReportLine
    {
        public int T3_01 { get; set; }
        public int T3_02 { get; set; }
        public int T3_03 { get; set; }
        public int T3_04 { get; set; }
    }
}
