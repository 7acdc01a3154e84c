/*
 * Carries one line of OSH1 table 17 as a serializable report line: two text cells, then eight
 * integer cells from T17_3 to T17_10.
 */
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 17
    /// Поступило в учреждение работников по каждой категории персонала 
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T17Info : AbstractReport.ReportLine
    {
        /// <summary>
        /// Unset text cells stay null, while unset counts stay 0.
        /// </summary>
        public string T17_1 { get; set; }
        public string T17_2 { get; set; }
        public int T17_3 { get; set; }
        public int T17_4 { get; set; }
        public int T17_5 { get; set; }
        public int T17_6 { get; set; }
        public int T17_7 { get; set; }
        public int T17_8 { get; set; }
        public int T17_9 { get; set; }
        public int T17_10 { get; set; }
    }
}
