/*
 * FirstAndSecond is 5, not First | Second, which would be 1.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Смена", "")]
    public enum SmenaType : byte
    {
        First = 0,
        Second = 1,
        Third = 2,
        FirstAndSecond = 5
    }
}
