/*
 * Carries one line of OSH1 table 7 as a serializable report line: two text cells followed by four
 * integer counts, T7_3 to T7_6.
 */
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Таблица 7:
    /// численность педагогических работников, имеющих квалификационные категории
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T7Info : AbstractReport.ReportLine
    {
        public string T7_1 { get; set; }
        public string T7_2 { get; set; }
        public int T7_3 { get; set; }
        public int T7_4 { get; set; }
        public int T7_5 { get; set; }
        public int T7_6 { get; set; }
    }
}
