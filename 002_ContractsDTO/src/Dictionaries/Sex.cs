/*
 * Implicit byte values, serializable: Male is 0 and Female is 1.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Пол", "")]
    public enum Sex : byte
    {
        Male,
        Female
    }
}
