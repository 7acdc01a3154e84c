/*
 * Holds one text value as a dictionary entry. The parameterless constructor uses an empty string,
 * and a plain string converts implicitly into a new instance.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип повышения квалификации", "Тип повышения квалификации")]
    public class UpgradeType : BaseDtoDictionaryItem
    {
        public UpgradeType() : base(string.Empty)
        {
        }

        public UpgradeType(string text) : base(text)
        {
        }

        public static implicit operator UpgradeType(string str)
        {
            return new UpgradeType(str);
        }
    }
}
