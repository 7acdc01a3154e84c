/*
 * Header values for a report: organisation name, address, phone and four classification codes, all
 * plain strings.
 */
using System;

namespace Contracts.DTO.Reports
{
    [Serializable]
    public class ReportParameters
    {
        public string OuName { get; set;}
        public string OuAddress { get; set; }
        public string OKPO { get; set; }
        public string OKATO { get; set; }
        public string OKOGU { get; set; }
        public string OKFS { get; set; }
        public string Phone { get; set; }
    }
}
