/*
 * Serializable dictionary item holding just the text passed to BaseDtoDictionaryItem, or an empty
 * string from the parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Орган самоуправления родителей
    /// </summary>
    [Serializable]
    [RussianNames("Орган самоуправления родителей", "")]
    public class ParentControlOrgan : BaseDtoDictionaryItem
    {
        public ParentControlOrgan()
            : base(string.Empty)
        {
        }

        public ParentControlOrgan(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Converts an assigned string into a new item with that text.
        /// </summary>
        public static implicit operator ParentControlOrgan(string str)
        {
            return new ParentControlOrgan(str);
        }
    }
}
