/*
 * Serializable dictionary item whose only data is the text given to BaseDtoDictionaryItem; without
 * arguments that text is empty.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Группа по физкультуре
    /// </summary>
    [Serializable]
    [RussianNames("Группа по физкультуре", "группа здоровья для занятий физ культурой")]
    public class PTLessonGroupType : BaseDtoDictionaryItem
    {
        public PTLessonGroupType()
            : base(string.Empty)
        {
        }

        public PTLessonGroupType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Implicit conversion from string; every use creates a new item holding the given text.
        /// </summary>
        public static implicit operator PTLessonGroupType(string str)
        {
            return new PTLessonGroupType(str);
        }
    }
}
