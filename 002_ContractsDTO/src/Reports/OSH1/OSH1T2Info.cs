/*
 * Report line stored as a name, a line number and a data value, all as text. The three-argument
 * constructor fills them in that order, and the empty one leaves them null.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1T2Info : ReportLine
    {
        public string Osh1T2Name { get; set; }
        public string Osh1T2Lnum { get; set; }
        public string Osh1T2Data { get; set; }

        public OSH1T2Info()
        {
        }

        public OSH1T2Info(string osh1T2Name, string osh1T2Lnum, string osh1T2Data)
        {
            Osh1T2Name = osh1T2Name;
            Osh1T2Lnum = osh1T2Lnum;
            Osh1T2Data = osh1T2Data;
        }
    }
}
