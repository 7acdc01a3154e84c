/*
 * Dictionary item whose only data is the text passed to BaseDtoDictionaryItem; the parameterless
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип предоставляемого жилья
    /// </summary>
    [Serializable, RussianNames("Тип предоставляемого жилья", "справочник тип предоставляемого жилья")]
    public class FlatType : BaseDtoDictionaryItem
    {
        public FlatType() : base(string.Empty) { }
        public FlatType(string text) : base(text) { }
        /// <summary>
        /// Implicit conversion that builds a new FlatType from a string.
        /// </summary>
        public static implicit operator FlatType(string str)
        {
            return new FlatType(str);
        }
    }
}
