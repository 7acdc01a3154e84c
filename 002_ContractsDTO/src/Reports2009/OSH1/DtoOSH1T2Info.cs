/*
 * Carries one name-and-number line of OSH1 table 2 whose value is held either as an integer or as
 * text, depending on which constructor fills it.
 */
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Отчетные данные
    /// Таблица 2
    /// выполнение муниципального задания по предоставлению муниципальной услуги (работ)
    /// </summary>
    [System.Serializable]
    public class DtoOSH1T2Info : AbstractReport.ReportLine
    {
        public string Osh1T2Name { get; set; }
        public string Osh1T2Lnum { get; set; }
        public int Osh1T2Data { get; set; }
        public string Osh1T2DataString {get; set; }
        /// <summary>
        /// Leaves every property at its default: null strings and a zero integer value.
        /// </summary>
        public DtoOSH1T2Info()
        {
        }
        /// <summary>
        /// Sets the text value only, so Osh1T2Data stays 0.
        /// </summary>
        public DtoOSH1T2Info(string osh1T2Name, string osh1T2Lnum, string osh1T2DataString)
        {
            this.Osh1T2Name=osh1T2Name;
            this.Osh1T2Lnum=osh1T2Lnum;
            this.Osh1T2DataString=osh1T2DataString;
        }
        /// <summary>
        /// Sets the integer value only, so Osh1T2DataString stays null.
        /// </summary>
        public DtoOSH1T2Info(string osh1T2Name, string osh1T2Lnum, int osh1T2Data)
        {
            this.Osh1T2Name = osh1T2Name;
            this.Osh1T2Lnum = osh1T2Lnum;
            this.Osh1T2Data = osh1T2Data;
        }
    }
}
