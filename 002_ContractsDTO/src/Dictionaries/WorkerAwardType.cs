/*
 * Members are named only by their values, 0 through 4.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип награды")]
    public enum WorkerAwardType : byte
    {
        _0 = 0,
        _1 = 1,
        _2 = 2,
        _3 = 3,
        _4 = 4
    }
}
