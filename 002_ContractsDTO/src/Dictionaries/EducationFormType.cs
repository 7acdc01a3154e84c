/*
 * Byte values count up from Day = 0 to EveningOchZaoch = 3.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Форма обучения класса", "форма обучения класса")]
    public enum EducationFormType : byte
    {
        Day = 0,
        EveningOch,
        EveningZaoch,
        EveningOchZaoch,
    }
}
