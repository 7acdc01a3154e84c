/*
 * Serializable dictionary item holding only the text passed to BaseDtoDictionaryItem; the
 * parameterless constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Семейное положение
    /// </summary>
    [Serializable]
    [RussianNames("Семейное положение", "")]
    public class MaritalStatusType : BaseDtoDictionaryItem
    {
        public MaritalStatusType()
            : base(string.Empty)
        {
        }

        public MaritalStatusType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Each assignment of a string creates a new item carrying that text.
        /// </summary>
        public static implicit operator MaritalStatusType(string str)
        {
            return new MaritalStatusType(str);
        }
    }
}
