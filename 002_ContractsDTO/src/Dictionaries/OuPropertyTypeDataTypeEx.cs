/*
 * Serializable dictionary item keyed by an OuPropertyTypeDataType value, adding no members of its
 * own.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип данных характеристики ОУ", "")]
    public class OuPropertyTypeDataTypeEx : BaseDtoEnumDictionaryItem<OuPropertyTypeDataType>
    {
    }
}
