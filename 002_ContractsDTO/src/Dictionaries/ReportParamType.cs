/*
 * Serializable report parameter kinds; None, at 0, is the default value.
 */
using System;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public enum ReportParamType
    {
        None = 0,
        Date = 1,
        Period = 2
    }
}
