/*
 * Serializable dictionary item that stores only text for BaseDtoDictionaryItem; the parameterless
 * constructor stores an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Орган управления обучающихся
    /// </summary>
    [Serializable]
    [RussianNames("Орган управления обучающихся", "")]
    public class StudentControlOrgan : BaseDtoDictionaryItem
    {
        public StudentControlOrgan()
            : base(string.Empty)
        {
        }

        public StudentControlOrgan(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Assigning a string yields a new item of this type with that text.
        /// </summary>
        public static implicit operator StudentControlOrgan(string str)
        {
            return new StudentControlOrgan(str);
        }
    }
}
