using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 2-Дет2
    /// выполнение муниципального задания по предоставлению муниципальной услуги (работ)
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T2EnhInfo : AbstractReport.ReportLine
    {
        /// <summary>
        /// Numbering continues from the base table 2 at column 15, so these columns extend that
        /// table rather than restart it.
        /// </summary>
        public int T2_15 { get; set; }
        public int T2_16 { get; set; }
        public int T2_17 { get; set; }
        public int T2_18 { get; set; }
        public int T2_19 { get; set; }
        public int T2_20 { get; set; }
        public int T2_21 { get; set; }
    }
}
