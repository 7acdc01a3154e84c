/*
 * Serializable dictionary item carrying only text handed to BaseDtoDictionaryItem; when built
 * without arguments the text is an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Форма самоуправления педагогических работников
    /// </summary>
    [Serializable]
    [RussianNames("Форма самоуправления педагогических работников", "")]
    public class PedagogicalControlType : BaseDtoDictionaryItem
    {
        public PedagogicalControlType()
            : base(string.Empty)
        {
        }

        public PedagogicalControlType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Lets code assign a string directly, creating a new item of this type with that text.
        /// </summary>
        public static implicit operator PedagogicalControlType(string str)
        {
            return new PedagogicalControlType(str);
        }
    }
}
