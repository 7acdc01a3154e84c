/*
 * Stores one text value as a dictionary entry. Construction either takes that text or defaults it
 * to an empty string, and an implicit conversion builds a fresh instance from any string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип учебного заведения для повышения квалификации", "тип учебного заведения для повышения квалификации ")]
    public class UpgOrganisationType : BaseDtoDictionaryItem
    {
        public UpgOrganisationType() : base(string.Empty)
        {
        }

        public UpgOrganisationType(string text) : base(text)
        {
        }

        public static implicit operator UpgOrganisationType(string str)
        {
            return new UpgOrganisationType(str);
        }
    }
}
