/*
 * Serializable dictionary item that keeps only its text; the empty constructor hands
 * BaseDtoDictionaryItem an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Место жительства сироты
    /// </summary>
    [Serializable]
    [RussianNames("Место жительства сироты", "")]
    public class OrphanHomeType : BaseDtoDictionaryItem
    {
        public OrphanHomeType()
            : base(string.Empty)
        {
        }

        public OrphanHomeType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Lets a string be used wherever this type is expected, creating a new item each time.
        /// </summary>
        public static implicit operator OrphanHomeType(string str)
        {
            return new OrphanHomeType(str);
        }
    }
}
