/*
 * A region with two string-keyed count maps, both null until a caller assigns them.
 */
namespace Contracts.DTO.Statistics
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class DtoRegionMovementInfo
    {
        public Dictionary<string, long> InList { get; set; }

        public string Region { get; set; }

        public Dictionary<string, long> OutList { get; set; }
    }
}
