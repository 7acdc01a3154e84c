/*
 * Report line with two text cells and eight integer cells, T17_3 to T17_10. Unset integers stay 0,
 * so a missing value and a zero count look the same.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T17Info : ReportLine
    {
        public string T17_1 { get; set; }
        public string T17_2 { get; set; }
        public int T17_3 { get; set; }
        public int T17_4 { get; set; }
        public int T17_5 { get; set; }
        public int T17_6 { get; set; }
        public int T17_7 { get; set; }        
        public int T17_8 { get; set; }
        public int T17_9 { get; set; }
        public int T17_10 { get; set; }
    }
}
