using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Dictionary item for the ClassMasterType enum value with its display text.
    /// </summary>
    [Serializable]
    [RussianNames("Тип классного руководства", "")]
    public class ClassMasterTypeEx : BaseDtoEnumDictionaryItem<ClassMasterType>
    {
    }
}
