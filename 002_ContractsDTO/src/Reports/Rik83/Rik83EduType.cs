/*
 * High is 0 and the rest count up by one, making None 5.
 */
using System;

namespace Contracts.DTO.Reports.Rik83
{
    [Serializable]
    public enum Rik83EduType
    {
        High = 0,
        NotFinishedHigh,
        FullProfPedagog,
        FullProf,
        Basic,
        None
    }
}
