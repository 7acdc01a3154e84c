/*
 * Count summary for one application server and its MuoName. It is built only through its two
 * constructors, since it has no parameterless one.
 */
namespace Contracts.DTO.Statistics
{
    using System;

    [Serializable]
    public class DtoRegionWithCount
    {
        public long ApplicationServerId { get; set; }

        public string MuoName { get; set; }

        public long OuCount { get; set; }

        public long StudentCount { get; set; }

        public DtoRegionWithCount(long applicationServerId, string muoName, long ouCount, long studentCount)
        {
            this.ApplicationServerId = applicationServerId;
            this.MuoName = muoName;
            this.OuCount = ouCount;
            this.StudentCount = studentCount;
        }

        /// <summary>
        /// Leaves OuCount at 0, so a zero here can mean the count was never supplied.
        /// </summary>
        public DtoRegionWithCount(long applicationServerId, string muoName, long studentCount)
        {
            this.ApplicationServerId = applicationServerId;
            this.MuoName = muoName;
            this.StudentCount = studentCount;
        }
    }
}
