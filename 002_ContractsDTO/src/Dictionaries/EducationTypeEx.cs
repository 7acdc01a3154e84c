/*
 * Dictionary item keyed by the EducationType enum; it adds no members of its own.
 */
using System;
using Contracts.Attributes;


namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO для словаря EducationType.
    /// </summary>
    [Serializable]
    [RussianNames("Тип образования", "Тип образования")]
    public class EducationTypeEx : BaseDtoEnumDictionaryItem<EducationType>
    {
        public EducationTypeEx() { }
    }
}
