/*
 * Holds the Current and New DtoDeviation records side by side for a merge.
 */
using System;
using Contracts.DTO.StudentCard;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoDeviationMerge
    {
        public DtoDeviation Current { get; set; }

        public DtoDeviation New { get; set; }
    }
}
