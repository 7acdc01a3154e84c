/*
 * Dictionary item holding only the text passed to BaseDtoDictionaryItem; the parameterless
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO справочника Место учебы
    /// </summary>
    [Serializable, RussianNames("Учебное заведение", "Учебное заведение")]
    public class EducatedIn : BaseDtoDictionaryItem
    {
        public EducatedIn() : base(string.Empty) { }

        public EducatedIn(string text) : base(text) { }

        /// <summary>
        /// Implicit conversion that creates a new EducatedIn from a string.
        /// </summary>
        public static implicit operator EducatedIn(string str)
        {
            return new EducatedIn(str);
        }
    }
}
