/*
 * Dictionary item keyed by the GraduateType enum, with only a parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип выпуска
    /// </summary>
    [Serializable]
    [RussianNames("тип выпуска")]
    public class GraduateTypeEx : BaseDtoEnumDictionaryItem<GraduateType>
    {
        public GraduateTypeEx() { }
    }
}
