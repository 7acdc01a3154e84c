using System;
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Таблица ОШ-1 Таблица 6:
    /// распределение работников учреждения по значениям ставок
    /// заработной платы*
    /// </summary>
    [Serializable]
    public class DtoOSH1T6Info : AbstractReport.ReportLine
    {
        /// <summary>
        /// All three columns are strings; rate values are kept as text, not numbers.
        /// </summary>
        public string T6_1 { get; set; }
        public string T6_2 { get; set; }
        public string T6_3{ get; set; }
    }
}
