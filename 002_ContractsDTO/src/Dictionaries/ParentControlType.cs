/*
 * Serializable dictionary item that holds only text for BaseDtoDictionaryItem; the empty
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Форма самоуправления родителей
    /// </summary>
    [Serializable]
    [RussianNames("Форма самоуправления родителей", "")]
    public class ParentControlType : BaseDtoDictionaryItem
    {
        public ParentControlType()
            : base(string.Empty)
        {
        }

        public ParentControlType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Assigning a string produces a fresh item with that text via this conversion.
        /// </summary>
        public static implicit operator ParentControlType(string str)
        {
            return new ParentControlType(str);
        }
    }
}
