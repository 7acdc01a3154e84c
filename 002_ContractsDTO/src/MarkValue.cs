/*
 * Byte mark values: EmptyMark, 0, is the default, One to Five equal 1–5, and non-numeric results
 * use 101–107.
 */
using Contracts.Attributes;

namespace Contracts.DTO
{
    [RussianNames("Значение оценки")]
    public enum MarkValue : byte
    {
        EmptyMark = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Passed = 101,
        NotPassed = 102,
        None = 103,
        NotPassedBySickness = 104,
        NotPassedWithReason = 105,
        NotPassedWithoutReason = 106,
        NotPassedCauseNotUsed = 107,
    }
}
