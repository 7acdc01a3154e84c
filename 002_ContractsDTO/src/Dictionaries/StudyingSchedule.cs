/*
 * Values start at 1, so the default zero matches no member.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Программа обучения", "")]
    public enum StudyingSchedule : byte
    {
        Year11 = 1,

        Year12 = 2,

        Mixed = 3
    }
}
