/*
 * Carries one line of OSH1 table 1 as a serializable report line: two text cells and eight integer
 * counts, T1_3 to T1_10.
 */
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 1
    /// численный состав работников учреждения по категориям
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T1Info : AbstractReport.ReportLine
    {
        /// <summary>
        /// Text cells default to null and counts to 0 until they are set.
        /// </summary>
        public string T1_1 { get; set; }
        public string T1_2 { get; set; }
        public int T1_3 { get; set; }
        public int T1_4 { get; set; }
        public int T1_5 { get; set; }
        public int T1_6 { get; set; }
        public int T1_7 { get; set; }
        public int T1_8 { get; set; }
        public int T1_9 { get; set; }
        public int T1_10 { get; set; }
    }
}
