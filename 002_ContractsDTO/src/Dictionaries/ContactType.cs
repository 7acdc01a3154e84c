/*
 * Contact kinds with explicit byte values 0–5; Phone, being 0, is the default.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип контакта")]
    public enum ContactType : byte
    {
        Phone = 0,
        MobilePhone = 1,
        Icq = 2,
        Fax = 3,
        Email = 4,
        Other = 5,
    }

}
