/*
 * Education levels as bytes 0–12, counted up from Elementary to ElementaryProf. None is pinned to
 * 255, the byte maximum, so the default value is Elementary, not None.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип образования", "Тип образования")]
    public enum EducationType : byte
    {
        Elementary = 0,
        Basic,
        Full,
        FullSpecial,
        NotFinishedHigh,
        High,
        HighProf,
        FullProf,
        NotFinishedHighProf,
        HighProfPedagog,
        FullProfPedagog,
        NotFinishedHighProfPedagog,
        ElementaryProf,

        None = 255
    }
}
