/*
 * Enum-keyed dictionary item for StandardMarkType that adds a ShortText string to what
 * BaseDtoEnumDictionaryItem provides.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Стандартная оценка
    /// </summary>
    [Serializable]
    [RussianNames("Стандартная оценка", "Стандартная оценка")]
    public class StandardMarkTypeEx : BaseDtoEnumDictionaryItem<StandardMarkType>
    {
        public string ShortText { get; set; }
    }
}
