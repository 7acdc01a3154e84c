/*
 * Serializable passport code kinds, numbered 0 to 9 in declaration order; Okpo is the default.
 */
using System;

namespace Contracts.DTO.OuPassport
{
    [Serializable]
    public enum OuPassportCode
    {
        Okpo = 0,
        Okato = 1,
        Okogu = 2,
        Okopf = 3,
        Okfs = 4,
        Okved = 5,
        Ogrn = 6,
        Inn = 7,
        Kpp = 8,
        Oktmo = 9
    }
}
