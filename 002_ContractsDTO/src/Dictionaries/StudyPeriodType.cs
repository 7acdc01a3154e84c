/*
 * Byte codes 0 to 2; Quarter is 0 and therefore the default.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип оценивания")]
    public enum StudyPeriodType : byte
    {
        Quarter = 0,

        Semestr = 1,

        Trimestr = 2
    }
}
