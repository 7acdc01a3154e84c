using System;

namespace Contracts.DTO.Reports
{
    /// <summary>
    /// Base of the report data computed for an MUO.
    /// </summary>
    [Serializable]
    public abstract class DtoMuoReport : DtoReport
    {
    }
}
