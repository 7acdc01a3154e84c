/*
 * Extra report line of four integer cells, T5_15_3, T5_15_5, T5_15_4 and T5_16, held once per
 * report in T5EnhInfo.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T5EnhInfo : ReportLine
    {
        public int T5_15_3 { get; set; }
        public int T5_15_5 { get; set; }
        public int T5_15_4 { get; set; }
        public int T5_16 { get; set; }
    }
}
