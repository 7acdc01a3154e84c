/*
 * Header values for a regional report: organisation codes, name, address and phone, two person
 * names, a rate, and the report date, which stays DateTime.MinValue if never set.
 */
using System;

namespace Contracts.DTO.Reports
{
    [Serializable]
    public class RegionReportParameters
    {

        public string Okfs { get; set; }
        public string Okpo { get; set; }
        public string Okato { get; set; }
        public string Okogu { get; set; }
        public string OrgAddr { get; set; }
        public string OrganizationName { get; set; } 
        public string OrgTel { get; set; }
        public string BossFio { get; set; }
        public string ExecFio { get; set; }
        public string ExecStavka { get; set; }
        public DateTime ReportDate { get; set; }
    }
}
