/*
 * Report line holding two text values for the self-government part of the report.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class OSH1HasSelfGovernment : ReportLine
    {
        public string TextSelfGovernment { get; set; }
        public string HasPopSovet { get; set; }
    }
}
