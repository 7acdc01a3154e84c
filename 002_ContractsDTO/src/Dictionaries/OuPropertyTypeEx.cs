/*
 * Serializable dictionary item keyed by an OuPropertyType value, recording its data type, its
 * folder and an integer OrderBy.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип характеристики ОУ", "")]
    public class OuPropertyTypeEx : BaseDtoEnumDictionaryItem<OuPropertyType>
    {
        public virtual OuPropertyTypeDataType DataType { get; set; }
        public virtual OuPropertyFolder Folder { get; set; }
        public virtual int OrderBy { get; set; }
    }
}
