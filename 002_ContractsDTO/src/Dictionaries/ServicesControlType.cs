/*
 * Serializable dictionary item whose only content is the text handed to BaseDtoDictionaryItem; the
 * no-argument constructor hands it an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Форма самоуправления обслуживающего персонал
    /// </summary>
    [Serializable]
    [RussianNames("Форма самоуправления обслуживающего персонал", "")]
    public class ServicesControlType : BaseDtoDictionaryItem
    {
        public ServicesControlType()
            : base(string.Empty)
        {
        }

        public ServicesControlType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Implicit conversion from string that creates a new item holding the assigned text.
        /// </summary>
        public static implicit operator ServicesControlType(string str)
        {
            return new ServicesControlType(str);
        }
    }
}
