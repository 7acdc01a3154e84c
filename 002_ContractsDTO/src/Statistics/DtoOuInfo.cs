/*
 * Flat set of descriptive text and date fields: names, head, contacts, founders, three classifier
 * codes and three optional dates. The codes are plain strings, and nothing here applies the
 * OuPassportCodeExtensions checks to Okpo, Okato or Okogu.
 */
namespace Contracts.DTO.Statistics
{
    using System;

    [Serializable]
    public class DtoOuInfo
    {       
        public string IxmenexCode{ get; set; }

        public string Name{ get; set; }

        public string ShortName{ get; set; }

        public string Boss{ get; set; }

        public string Phone{ get; set; }

        public string Fax{ get; set; }

        public string Email{ get; set; }

        public string WebSite{ get; set; }

        public string Founders{ get; set; }

        public string Okpo { get; set; }

        public string Okato { get; set; }

        public string Okogu { get; set; }

        public DateTime? AttestationDate { get; set; }

        public DateTime? UstavDate { get; set; }

        public DateTime? OpenDate { get; set; }

        public string EGEResponsible { get; set; }
    }
}
