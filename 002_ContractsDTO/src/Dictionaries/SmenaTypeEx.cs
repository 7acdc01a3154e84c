using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Смена
    /// </summary>
    [Serializable]
    [RussianNames("Смена", "")]
    public class SmenaTypeEx : BaseDtoEnumDictionaryItem<SmenaType>
    {
    }
}
