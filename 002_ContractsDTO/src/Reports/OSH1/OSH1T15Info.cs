/*
 * Report line with two text cells and three integer counts; all are plain properties that default
 * to null or 0.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T15Info : ReportLine
    {
        public string T15_1 { get; set; }
        public string T15_2 { get; set; }
        public int T15_3 { get; set; }
        public int T15_4 { get; set; }
        public int T15_5 { get; set; }
    }
}
