/*
 * Dictionary item whose only data is the text passed to BaseDtoDictionaryItem, which is empty for
 * the parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    ///<summary>
    /// DTO для справочника "Слух"
    ///</summary>
    [Serializable, RussianNames("Слух")]
    public class HearingType : BaseDtoDictionaryItem
    {
        public HearingType() : base(string.Empty) { }
        public HearingType(string text) : base(text) { }
        /// <summary>
        /// Creates a new HearingType from any string.
        /// </summary>
        public static implicit operator HearingType(string str)
        {
            return new HearingType(str);
        }
    }
}
