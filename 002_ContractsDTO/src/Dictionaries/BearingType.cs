/*
 * Dictionary item carrying only the text passed to BaseDtoDictionaryItem, which is empty for the
 * parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    ///<summary>
    /// DTO для справочника "Нарушения осанки"
    ///</summary>
    [Serializable, RussianNames("Нарушения осанки")]
    public class BearingType : BaseDtoDictionaryItem
    {
        public BearingType() : base(string.Empty) { }
        public BearingType(string text) : base(text) { }
        /// <summary>
        /// Implicit conversion that wraps a string in a new item.
        /// </summary>
        public static implicit operator BearingType(string str)
        {
            return new BearingType(str);
        }
    }
}
