/*
 * Row of part 14 of the OSH-1 report with every cell as text; GetValue parses T14_3 to T14_6 and
 * never reads T14_1 or T14_2.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports2009.OSH1
{
    [Serializable]
    public class DtoOSH1T14Info : ReportLine
    {
        public string T14_1 { get; set; }
        public string T14_2 { get; set; }
        public string T14_3 { get; set; }
        public string T14_4 { get; set; }
        public string T14_5 { get; set; }
        public string T14_6 { get; set; }
    }
}
