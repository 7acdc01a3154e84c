/*
 * Text-only dictionary item on BaseDtoDictionaryItem; the parameterless constructor stores an
 * empty text.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    ///<summary>
    /// DTO для справочника "Инвалидность"
    ///</summary>
    [Serializable, RussianNames("Инвалидность", " мера инвалидности")]
    public class InvalidType : BaseDtoDictionaryItem
    {
        public InvalidType() : base(string.Empty) { }
        public InvalidType(string text) : base(text) { }
        /// <summary>
        /// An implicit conversion lets a string stand for an InvalidType, creating a new instance
        /// each time.
        /// </summary>
        public static implicit operator InvalidType(string str)
        {
            return new InvalidType(str);
        }
    }
}
