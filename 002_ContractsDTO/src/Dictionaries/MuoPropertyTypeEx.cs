using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Type of an MUO property: the folder it is listed in and the kind of data it holds.
    /// </summary>
    [Serializable]
    [RussianNames("Тип характеристики МУО", "")]
    public class MuoPropertyTypeEx : BaseDtoEnumDictionaryItem<MuoPropertyType>
    {
        public virtual MuoPropertyTypeDataType DataType { get; set; }
        public virtual MuoPropertyFolder ParentFolder { get; set; }
    }
}
