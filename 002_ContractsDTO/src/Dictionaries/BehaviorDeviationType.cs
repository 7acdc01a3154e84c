/*
 * Text-only dictionary item on BaseDtoDictionaryItem; the parameterless constructor stores an
 * empty text.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    ///<summary>
    ///DTO для справочника "Отклонения в поведении"
    ///</summary>
    [Serializable, RussianNames("Отклонения в поведении")]
    public class BehaviorDeviationType : BaseDtoDictionaryItem
    {
        public BehaviorDeviationType() : base(string.Empty) { }
        public BehaviorDeviationType(string text) : base(text) { }
        /// <summary>
        /// Allows assigning a string directly, for example BehaviorDeviationType b = "text"; each
        /// conversion creates a new instance.
        /// </summary>
        public static implicit operator BehaviorDeviationType(string str)
        {
            return new BehaviorDeviationType(str);
        }
    }
}
