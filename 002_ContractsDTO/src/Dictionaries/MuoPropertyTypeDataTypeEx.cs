using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Dictionary item for the MuoPropertyTypeDataType enum value with its display text.
    /// </summary>
    [Serializable]
    [RussianNames("Тип данных характеристики МУО", "")]
    public class MuoPropertyTypeDataTypeEx : BaseDtoEnumDictionaryItem<MuoPropertyTypeDataType>
    {
    }
}
