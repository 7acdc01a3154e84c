using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип родителя
    /// </summary>
    [Serializable]
    [RussianNames("Тип родителя", "Мама-папа-опекун...")]
    public class ParentTypeEx : BaseDtoEnumDictionaryItem<ParentType>
    {
    }
}
