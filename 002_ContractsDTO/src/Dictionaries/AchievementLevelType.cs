/*
 * Dictionary item whose only data is the text passed to BaseDtoDictionaryItem; the parameterless
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// уровень достижения ученика (район, город и т. д.)
    /// </summary>
    [Serializable, RussianNames("Уровень достижения", "уровень достижения ученика (район, город и т. д.)")]
    public class AchievementLevelType : BaseDtoDictionaryItem
    {
        public AchievementLevelType() : base(string.Empty) { }
        public AchievementLevelType(string text) : base(text) { }
        /// <summary>
        /// Lets a string be used where this type is expected, creating a new item each time; for
        /// example, AchievementLevelType t = "город".
        /// </summary>
        public static implicit operator AchievementLevelType(string str)
        {
            return new AchievementLevelType(str);
        }
    }
}
