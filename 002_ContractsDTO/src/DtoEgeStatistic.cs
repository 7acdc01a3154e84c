/*
 * One statistics row per exam subject: participant and passed counts, with the average held as
 * text.
 */
using System;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoEgeStatistic
    {
        public string Subject { get; set; }

        public long EgeSubjectId { get; set; }

        public long Id { get; set; }

        public int Participants { get; set; }

        public int Passed { get; set; }

        public string Average { get; set; }
    }
}
