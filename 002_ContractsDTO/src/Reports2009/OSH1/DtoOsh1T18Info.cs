using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.Osh1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 18
    /// количество рабочих мест, распределение работников по рабочим местам
    /// </summary>
    [System.Serializable]
    public class DtoOsh1T18Info : AbstractReport.ReportLine
    {
        /// <summary>
        /// Columns 3 and 4 are long rather than int, so code that reads this table alongside the
        /// others must not cast them down unchecked.
        /// </summary>
        public string T18_1 { get; set; }
        public string T18_2 { get; set; }
        public long T18_3 { get; set; }
        public long T18_4 { get; set; }
    }
}
