/*
 * Byte values 0–3 are set explicitly; None, being 0, is the default.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип классного руководства")]
    public enum ClassMasterType : byte
    {
        None = 0,
        Vacancy = 1,
        NotRequired = 2,
        Exist = 3,
    }
}
