/*
 * Dictionary item keyed by StudyPeriodType, offering only a parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Период обучения")]
    public class StudyPeriodTypeEx : BaseDtoEnumDictionaryItem<StudyPeriodType>
    {
        public StudyPeriodTypeEx()
        {
        }
    }
}
