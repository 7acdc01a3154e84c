/*
 * Search input for an XML card: three name parts and a document's series and number.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoFindXmlCard
    {
        public string Family { get; set; }

        public string Name { get; set; }

        public string Surname { get; set; }

        public string DocSeria { get; set; }

        public string DocNumber { get; set; }
    }
}
