/*
 * Byte codes fall in three ranges: 1–12 match the number in each ClassN name, 21–23 are the steps,
 * and 31–32 are the graduates. 13–20 and 24–30 are unused.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип классов, участников тестирования
    /// </summary>
    [RussianNames("Тип классов, участников тестирования")]
    public enum TestParticipantsType : byte
    {
        Class1 = 1,
        Class2 = 2,
        Class3 = 3,
        Class4 = 4,
        Class5 = 5,
        Class6 = 6,
        Class7 = 7,
        Class8 = 8,
        Class9 = 9,
        Class10 = 10,
        Class11 = 11,
        Class12 = 12,

        StepFirst = 21,
        StepSecond = 22,
        StepThird = 23,

        GraduateBasicSchool = 31,
        GraduateFullSchool = 32
    }
}
