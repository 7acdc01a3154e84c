/*
 * Implicit serializable values: Class10 is 0, Class13 is 1, Ordinary is 2 and Total is 3.
 */
using System;

namespace Contracts.DTO.Reports.Sv1.Table3
{
    [Serializable]
    public enum Sv1Table3LineType
    {
        Class10 = 0,
        Class13,
        Ordinary,
        Total,
    }

}
