/*
 * Extra report line of seven integer cells, T2_15 to T2_21, held once per report in T2EnhData
 * rather than in a list.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T2EnhInfo : ReportLine
    {
        public int T2_15 { get; set; }
        public int T2_16 { get; set; }
        public int T2_17 { get; set; }
        public int T2_18 { get; set; }
        public int T2_19 { get; set; }
        public int T2_20 { get; set; }
        public int T2_21 { get; set; }
    }
}
