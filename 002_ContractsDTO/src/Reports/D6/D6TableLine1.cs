using System;

namespace Contracts.DTO.Reports.D6
{
    /// <summary>
    /// A line of table 1 of D-6 (and of tables 31 to 43, which share its layout). No caller reads
    /// its cells yet.
    /// </summary>
    [Serializable]
    public class D6TableLine1
    {
    }
}
