/*
 * Dictionary item holding only the text passed to BaseDtoDictionaryItem; the parameterless
 * constructor uses an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO Справочник деятельность после выпуска из школы
    /// </summary>
    [Serializable, RussianNames("Деятельность после выпуска из школы", "что ученик делал после выпуска из школы (словарный тип)")]
    public class AfterSchoolActivityType : BaseDtoDictionaryItem
    {
        public AfterSchoolActivityType() : base(string.Empty) { }

        public AfterSchoolActivityType(string text) : base(text) { }

        /// <summary>
        /// Converts any string implicitly into a new item, so a string literal can be assigned
        /// directly to a field of this type.
        /// </summary>
        public static implicit operator AfterSchoolActivityType(string str)
        {
            return new AfterSchoolActivityType(str);
        }
    }
}
