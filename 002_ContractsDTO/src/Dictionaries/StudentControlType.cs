/*
 * Serializable dictionary item carrying nothing but the text passed to BaseDtoDictionaryItem; an
 * empty string when constructed without arguments.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Форма самоуправления обучающихся
    /// </summary>
    [Serializable]
    [RussianNames("Форма самоуправления обучающихся", "")]
    public class StudentControlType : BaseDtoDictionaryItem
    {
        public StudentControlType()
            : base(string.Empty)
        {
        }

        public StudentControlType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Lets a plain string be assigned to this type, creating a new item with that text each
        /// time.
        /// </summary>
        public static implicit operator StudentControlType(string str)
        {
            return new StudentControlType(str);
        }
    }
}
