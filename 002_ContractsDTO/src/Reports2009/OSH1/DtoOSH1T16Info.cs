/*
 * Carries one line of OSH1 table 16 as a serializable report line: two text cells followed by
 * integer count cells.
 */
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 16
    /// возрастной состав персонала учреждения
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T16Info : AbstractReport.ReportLine
    {
        public string T16_1 { get; set; }
        public string T16_2 { get; set; }
        public int T16_3 { get; set; }
        public int T16_4 { get; set; }
        public int T16_5 { get; set; }
        public int T16_6 { get; set; }
        public int T16_7 { get; set; }
        public int T16_8 { get; set; }
        public int T16_9 { get; set; }
        public int T16_10 { get; set; }
        /// <summary>
        /// A second run of integer cells whose suffixes 3 to 10 repeat those of T16_3 to T16_10
        /// under an added 5; like all int cells here, they read 0 until set.
        /// </summary>
        public int T16_5_3 { get; set; }
        public int T16_5_4 { get; set; }
        public int T16_5_5 { get; set; }
        public int T16_5_6 { get; set; }
        public int T16_5_7 { get; set; }
        public int T16_5_8 { get; set; }
        public int T16_5_9 { get; set; }
        public int T16_5_10 { get; set; }

    }
}
