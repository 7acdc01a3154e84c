using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 5-Дет2
    /// сведения о работе с педагогическими работниками
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T5EnhInfo : AbstractReport.ReportLine
    {
        /// <summary>
        /// The declaration order is 3, 5, 4, so code that enumerates properties by order gets
        /// column 5 before column 4.
        /// </summary>
        public int T5_15_3 { get; set; }
        public int T5_15_5 { get; set; }
        public int T5_15_4 { get; set; }
        public int T5_16 { get; set; }
    }
}
