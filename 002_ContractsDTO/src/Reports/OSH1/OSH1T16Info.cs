/*
 * Report line with two text cells followed by two parallel runs of eight integer cells; all
 * members are plain properties with no logic.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T16Info : ReportLine
    {
        public string T16_1 { get; set; }
        public string T16_2 { get; set; }
        public int T16_3 { get; set; }
        public int T16_4 { get; set; }
        public int T16_5 { get; set; }
        public int T16_6 { get; set; }
        public int T16_7 { get; set; }
        public int T16_8 { get; set; }
        public int T16_9 { get; set; }
        public int T16_10 { get; set; }

        /// <summary>
        /// This second run, T16_5_3 to T16_5_10, uses the same suffixes as T16_3 to T16_10 above.
        /// </summary>
        public int T16_5_3 { get; set; }
        public int T16_5_4 { get; set; }
        public int T16_5_5 { get; set; }
        public int T16_5_6 { get; set; }
        public int T16_5_7 { get; set; }
        public int T16_5_8 { get; set; }
        public int T16_5_9 { get; set; }
        public int T16_5_10 { get; set; }
    }
}
