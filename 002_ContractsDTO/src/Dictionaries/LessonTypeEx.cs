/*
 * Enum-keyed dictionary item for LessonType, with an empty constructor and one that passes a key
 * and its text to BaseDtoEnumDictionaryItem.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип занятия
    /// </summary>
    [Serializable]
    [RussianNames("Тип занятия", "")]
    public class LessonTypeEx : BaseDtoEnumDictionaryItem<LessonType>
    {
        public LessonTypeEx()
        {
        }

        public LessonTypeEx(LessonType key, string text)
            : base(key, text)
        {
        }
    }
}
