/*
 * Text-only dictionary item on BaseDtoDictionaryItem; the parameterless constructor uses an empty
 * string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO справочника Доход семьи
    /// </summary>
    [Serializable, RussianNames("Доход семьи", "Доход семьи - словарный тип")]
    public class FamilyIncomeType : BaseDtoDictionaryItem
    {
        public FamilyIncomeType() : base(string.Empty) { }

        public FamilyIncomeType(string text) : base(text) { }

        /// <summary>
        /// Implicit conversion; for example, FamilyIncomeType f = "text" creates a new item with
        /// that text.
        /// </summary>
        public static implicit operator FamilyIncomeType(string str)
        {
            return new FamilyIncomeType(str);
        }
    }
}
