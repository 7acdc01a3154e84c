/*
 * Serializable record of one award, with its giver, name and reason and a nullable date so an
 * award may have no date.
 */
using System;

namespace Contracts.DTO.MigrationMessages.Xml
{
    [Serializable]
    public class XmlAward
    {
        public DateTime? AwardDate { get; set; }
        public string GivenBy { get; set; }
        public string Name { get; set; }
        public string Reason { get; set; }
    }
}
