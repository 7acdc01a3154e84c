/*
 * Serializable byte statuses 0 to 7; Missing is 0, so an unset status reads as Missing.
 */
using System;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public enum StatusType : byte
    {
        Missing = 0,
        Completed = 1,
        Accepted = 2,
        Correction = 3,
        Useless = 4,
        Calculating = 5,
        Queued = 6,
        Error = 7
    }
}
