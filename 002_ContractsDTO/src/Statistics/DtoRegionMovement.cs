/*
 * A region's name with its incoming and outgoing counts, with no derived totals.
 */
namespace Contracts.DTO.Statistics
{
    using System;

    [Serializable]
    public class DtoRegionMovement
    {
        public string Region { get; set; }

        public long InCount { get; set; }

        public long OutCount { get; set; }
    }
}
