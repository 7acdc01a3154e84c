using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Dictionary item for the LeavingPlaceType enum value with its display text.
    /// </summary>
    [Serializable]
    [RussianNames("Место выбытия", "")]
    public class LeavingPlaceTypeEx : BaseDtoEnumDictionaryItem<LeavingPlaceType>
    {
    }
}
