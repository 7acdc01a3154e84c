/*
 * Row of part 15 of the OSH-1 report; GetValue reads the integer cells T15_3 to T15_5 as columns 3
 * to 5.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports2009.OSH1
{
    [Serializable]
    public class DtoOSH1T15Info : ReportLine
    {
        public string T15_1 { get; set; }
        public string T15_2 { get; set; }
        public int T15_3 { get; set; }
        public int T15_4 { get; set; }
        public int T15_5 { get; set; }
    }
}
