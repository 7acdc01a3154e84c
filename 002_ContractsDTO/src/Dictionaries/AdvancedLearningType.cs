/*
 * Byte learning kinds counted from 0; Gum, declared last, is 9, so a member inserted before it
 * renumbers it.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип углубленного изучения", "")]
    public enum AdvancedLearningType : byte
    {
        GumEn = 0,
        GumFr,
        GumDe,
        GumOt,
        GumEa,

        Sc,
        Tec,
        Agr,

        Other,

        Gum,
    }
}
