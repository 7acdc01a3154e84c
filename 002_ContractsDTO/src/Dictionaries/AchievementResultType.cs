/*
 * Dictionary item whose only data is the text given to BaseDtoDictionaryItem; the parameterless
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO справочника Результат достижения.
    /// </summary>
    [Serializable, RussianNames("Результат достижения", "Результат выступления ученика на каком-либо мероприятии")]
    public class AchievementResultType : BaseDtoDictionaryItem
    {
        public AchievementResultType() : base(string.Empty) { }

        public AchievementResultType(string text) : base(text) { }

        /// <summary>
        /// An implicit conversion builds a fresh item from any string; two conversions of the same
        /// text give two separate instances.
        /// </summary>
        public static implicit operator AchievementResultType(string str)
        {
            return new AchievementResultType(str);
        }
    }
}
