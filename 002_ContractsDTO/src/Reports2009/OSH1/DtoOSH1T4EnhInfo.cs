using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 4-Дет2
    /// сведения о численности штатных работников учреждения, работающих
    /// на условиях внутреннего совместительства
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T4EnhInfo : AbstractReport.ReportLine
    {
        /// <summary>
        /// Numbering continues from table 4 at column 19, so these columns extend that table rather
        /// than restart it.
        /// </summary>
        public int T4_19 {
            get; set; 
        }
        public int T4_20 { get; set; }
        public int T4_21 { get; set; }
        public int T4_22 { get; set; }
        public int T4_23 { get; set; }
        public int T4_24 { get; set; }
        public int T4_25 { get; set; }
    }
}
