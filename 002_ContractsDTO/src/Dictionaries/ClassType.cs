/*
 * Each member's value equals the number in its name, from _0 = 0 to _12 = 12.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип класса")]
    public enum ClassType : byte
    {
        _0 = 0,
        _1,
        _2,
        _3,
        _4,
        _5,
        _6,
        _7,
        _8,
        _9,
        _10,
        _11,
        _12,
    }
}
