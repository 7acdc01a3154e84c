/*
 * Extra report line of seven integer cells, T4_19 to T4_25, held once per report in the T4EnhData
 * member.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T4EnhInfo : ReportLine
    {
        public int T4_19 { get; set; }
        public int T4_20 { get; set; }
        public int T4_21 { get; set; }
        public int T4_22 { get; set; }
        public int T4_23 { get; set; }
        public int T4_24 { get; set; }
        public int T4_25 { get; set; }
    }
}
