using System;

namespace Contracts.DTO.ProverimCom
{
    /// <summary>
    /// A line of the statistics of marks received from ProverimCom. No caller reads its fields yet.
    /// </summary>
    [Serializable]
    public class ProverimComStat
    {
    }
}
