/*
 * Serializable dictionary item holding only the text given to BaseDtoDictionaryItem; without
 * arguments the text is an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип поощрения ученика
    /// </summary>
    [Serializable]
    [RussianNames("Тип поощрения ученика", "тип поощрения")]
    public class StudentBonusType : BaseDtoDictionaryItem
    {
        public StudentBonusType()
            : base(string.Empty)
        {
        }

        public StudentBonusType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Implicit conversion that creates a new item from any assigned string.
        /// </summary>
        public static implicit operator StudentBonusType(string str)
        {
            return new StudentBonusType(str);
        }
    }
}
