/*
 * Report line of six text cells: the first cell is split into T5_1_1 and T5_1_2, followed by T5_2
 * to T5_5.
 */
using System;
using System.Xml.Serialization;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T5Info : ReportLine
    {
        public string T5_1_1 { get; set; }
        public string T5_1_2 { get; set; }
        public string T5_2 { get; set; }
        public string T5_3 { get; set; }
        public string T5_4 { get; set; }
        public string T5_5 { get; set; }
    }
}
