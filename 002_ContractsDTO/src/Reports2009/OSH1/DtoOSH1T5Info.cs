using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 5
    /// сведения о работе с педагогическими работниками
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T5Info : AbstractReport.ReportLine
    {
        /// <summary>
        /// Every column of this table is text, so numeric values arrive already formatted.
        /// </summary>
        public string T5_1_1 { get; set; }
        public string T5_1_2 { get; set; }
        public string T5_2 { get; set; }
        public string T5_3 { get; set; }
        public string T5_4 { get; set; }
        public string T5_5 { get; set; }
    }
}
