/*
 * Report line with two text cells and four integer cells, T7_3 to T7_6, held once per report in
 * T7Data.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T7Info : ReportLine
    {
        public string T7_1 { get; set; }
        public string T7_2 { get; set; }
        public int T7_3 { get; set; }
        public int T7_4 { get; set; }
        public int T7_5 { get; set; }
        public int T7_6 { get; set; }
    }
}
