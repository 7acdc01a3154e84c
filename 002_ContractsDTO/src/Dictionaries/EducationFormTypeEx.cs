using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO для справочника "Форма обучения класса"
    /// </summary>
    [Serializable, RussianNames("Форма обучения класса", "форма обучения класса")]
    public class EducationFormTypeEx : BaseDtoEnumDictionaryItem<EducationFormType>
    {
        /// <summary>
        /// Dictionary item keyed by the EducationFormType enum value.
        /// </summary>
        public EducationFormTypeEx() { }
    }
}
