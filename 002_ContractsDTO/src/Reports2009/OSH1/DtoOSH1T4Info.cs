/*
 * Carries one line of OSH1 table 4 as a serializable report line: two text cells and eleven
 * integer cells. They are filled either through the positional constructor or property by property
 * after the parameterless one.
 */
using System;
using Contracts.DTO.Reports.OSH1;

namespace Contracts.DTO.Reports2009.OSH1
{
    /// <summary>
    /// Таблица 4. Штатные работники учреждения, работающие на условиях внутреннего совместительства
    /// </summary>
    [Serializable]
    public class DtoOSH1T4Info : AbstractReport.ReportLine
    {
        /// <summary>
        /// Arguments map one to one by position, from t4_1 to T4_1 through t4_13 to T4_13, so
        /// swapping two arguments of the same type silently swaps the two cells.
        /// </summary>
        public DtoOSH1T4Info(string t4_1, string t4_2, int t4_3, int t4_4, int t4_5, int t4_6, int t4_7, int t4_8,
            int t4_9, int t4_10, int t4_11, int t4_12 ,int t4_13)
        {
            T4_1 = t4_1;
            T4_2 = t4_2;
            T4_3 = t4_3;
            T4_4 = t4_4;
            T4_5 = t4_5;
            T4_6 = t4_6;
            T4_7 = t4_7;
            T4_8 = t4_8;
            T4_9 = t4_9;
            T4_10 = t4_10;
            T4_11 = t4_11;
            T4_12 = t4_12;
            T4_13 = t4_13;
        }

        /// <summary>
        /// Leaves text cells null and counts at 0.
        /// </summary>
        public DtoOSH1T4Info()
        {
        }

        public string T4_1 { get; set; }
        public string T4_2 { get; set; }
        public int T4_3 { get; set; }
        public int T4_4 { get; set; }
        public int T4_5 { get; set; }
        public int T4_6 { get; set; }
        public int T4_7 { get; set; }
        public int T4_8 { get; set; }
        public int T4_9 { get; set; }
        public int T4_10 { get; set; }
        public int T4_11 { get; set; }
        public int T4_12 { get; set; }
        public int T4_13 { get; set; }
    }
}
