using System;

namespace Contracts.DTO.Reports.Rik83
{
    /// <summary>
    /// A row of a 83-РИК tab. No caller reads its cells yet.
    /// </summary>
    [Serializable]
    public class Rik83Row
    {
    }
}
