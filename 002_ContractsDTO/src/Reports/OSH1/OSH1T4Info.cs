/*
 * Report line of thirteen text cells, T4_1 to T4_13, filled either one by one or all at once.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T4Info : ReportLine
    {
        public string T4_1 { get; set; }
        public string T4_2 { get; set; }
        public string T4_3 { get; set; }
        public string T4_4 { get; set; }
        public string T4_5 { get; set; }
        public string T4_6 { get; set; }
        public string T4_7 { get; set; }
        public string T4_8 { get; set; }
        public string T4_9 { get; set; }
        public string T4_10 { get; set; }
        public string T4_11 { get; set; }
        public string T4_12 { get; set; }
        public string T4_13 { get; set; }

        /// <summary>
        /// Arguments map by position to the cell with the same number, so swapping two arguments
        /// silently swaps two columns. Every value is stored as given, including null.
        /// </summary>
        public OSH1T4Info(string t4_1, string t4_2, string t4_3, string t4_4, string t4_5, string t4_6, string t4_7, string t4_8, string t4_9, string t4_10, string t4_11, string t4_12, string t4_13)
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
        /// The empty constructor leaves all thirteen cells null.
        /// </summary>
        public OSH1T4Info()
        {
        }
    }
}
