/*
 * Byte-backed parent roles; Mother is 0, so default(ParentType) is Mother.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип родителя")]
    public enum ParentType : byte
    {
        Mother = 0,
        Father = 1,
        Trustee = 2
    }
}
