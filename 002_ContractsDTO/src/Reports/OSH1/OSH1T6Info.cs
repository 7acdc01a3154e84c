/*
 * Report line of three text cells, T6_1 to T6_3, with no logic and no constructor beyond the
 * default.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T6Info : ReportLine
    {
        public string T6_1 { get; set; }
        public string T6_2 { get; set; }
        public string T6_3 { get; set; }
    }
}
