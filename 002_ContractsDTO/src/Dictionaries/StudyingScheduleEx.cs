/*
 * Enum-keyed dictionary item for StudyingSchedule, with an empty constructor and one that passes a
 * key and its text to BaseDtoEnumDictionaryItem.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    ///  Программа обучения
    /// </summary>
    [Serializable]
    [RussianNames("Программа обучения", "")]
    public class StudyingScheduleEx : BaseDtoEnumDictionaryItem<StudyingSchedule>
    {
        public StudyingScheduleEx()
        {
        }

        public StudyingScheduleEx(StudyingSchedule key, string text)
            : base(key, text)
        {
        }
    }
}
