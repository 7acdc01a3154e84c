/*
 * Single report line of four integer cells, T3_01 to T3_04, all defaulting to 0.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T3Info : ReportLine
    {
        public int T3_01 { get; set; }
        public int T3_02 { get; set; }
        public int T3_03 { get; set; }
        public int T3_04 { get; set; }
    }
}
