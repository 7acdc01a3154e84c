using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип  обучения
    /// </summary>
    [Serializable]
    [RussianNames("Тип  обучения", "экстернат, семейное и т. д.")]
    public class StudyTypeEx : BaseDtoEnumDictionaryItem<StudyType>
    {
    }
}
