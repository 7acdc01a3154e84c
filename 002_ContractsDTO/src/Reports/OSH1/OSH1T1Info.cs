/*
 * Report line with two text cells and eight integer cells named T1_3 to T1_10, the same layout as
 * the T17 line; no member carries logic.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T1Info : ReportLine
    {
        public string T1_1 { get; set; }
        public string T1_2 { get; set; }
        public int T1_3 { get; set; }
        public int T1_4 { get; set; }
        public int T1_5 { get; set; }
        public int T1_6 { get; set; }
        public int T1_7 { get; set; }
        public int T1_8 { get; set; }
        public int T1_9 { get; set; }
        public int T1_10 { get; set; }
    }
}
