/*
 * Serializable dictionary item consisting only of text given to BaseDtoDictionaryItem, empty when
 * built with no arguments.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Форма самоуправления ОУ
    /// </summary>
    [Serializable]
    [RussianNames("Форма самоуправления ОУ", "")]
    public class OuSelfControlType : BaseDtoDictionaryItem
    {
        public OuSelfControlType()
            : base(string.Empty)
        {
        }

        public OuSelfControlType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Implicit conversion that turns any assigned string into a new item holding that text.
        /// </summary>
        public static implicit operator OuSelfControlType(string str)
        {
            return new OuSelfControlType(str);
        }
    }
}
