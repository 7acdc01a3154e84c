using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO для справочника "тип углубленного изучения"
    /// </summary>
    [Serializable, RussianNames("Тип углубленного изучения")]
    public class AdvancedLearningTypeEx : BaseDtoEnumDictionaryItem<AdvancedLearningType>
    {
        /// <summary>
        /// Dictionary item keyed by the AdvancedLearningType enum value.
        /// </summary>
        public AdvancedLearningTypeEx() { }
    }
}
