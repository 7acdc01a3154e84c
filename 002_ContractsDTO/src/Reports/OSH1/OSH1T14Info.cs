/*
 * Report line of six text cells named T14_1 to T14_6, with no logic and no constructor beyond the
 * default.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T14Info : ReportLine
    {
        public string T14_1 { get; set; }
        public string T14_2 { get; set; }
        public string T14_3 { get; set; }
        public string T14_4 { get; set; }
        public string T14_5 { get; set; }
        public string T14_6 { get; set; }
    }
}
