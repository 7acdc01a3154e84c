using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Dictionary item for the LeavingReasonType enum value with its display text.
    /// </summary>
    [Serializable]
    [RussianNames("Причина выбытия", "")]
    public class LeavingReasonTypeEx : BaseDtoEnumDictionaryItem<LeavingReasonType>
    {
    }
}
