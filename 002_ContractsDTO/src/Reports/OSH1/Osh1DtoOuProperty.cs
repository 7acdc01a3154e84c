/*
 * Organisation property that adds a display text; its only constructor passes the first five
 * arguments to the base and stores the type description as Text.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.OSH1
{
    [Serializable]
    public class Osh1DtoOuProperty : DtoOuProperty
    {
        public string Text { get; set; }

        public Osh1DtoOuProperty(OuPropertyFolder folder, OuPropertyTypeEx type, OuPropertyTypeDataType dbType, long ouPropertyId, string data, string typeDesctiption)
            : base(folder, type, dbType, ouPropertyId, data)
        {
            Text = typeDesctiption;
        }

    }
}
