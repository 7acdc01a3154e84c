/*
 * Text-only dictionary item; the parameterless constructor hands an empty string to
 * BaseDtoDictionaryItem.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Гражданство
    /// </summary>
    [Serializable, RussianNames("Гражданство", "гражданство")]
    public class CitizenshipType : BaseDtoDictionaryItem
    {
        public CitizenshipType() : base(string.Empty) { }
        public CitizenshipType(string text) : base(text) { }
        /// <summary>
        /// Wraps any string in a new CitizenshipType without checking its value.
        /// </summary>
        public static implicit operator CitizenshipType(string str)
        {
            return new CitizenshipType(str);
        }
    }
}
