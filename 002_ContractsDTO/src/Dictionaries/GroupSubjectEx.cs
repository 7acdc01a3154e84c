using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Dictionary item for the GroupSubject enum value with its display text.
    /// </summary>
    [Serializable]
    [RussianNames("Группа предметов", "")]
    public class GroupSubjectEx : BaseDtoEnumDictionaryItem<GroupSubject>
    {
    }
}
