namespace Contracts.DTO.Reports.StudyPeriodResult {
    using System.Linq;

    public static class StudyPeriodResultInfoExt {
        /// <summary>
        /// Adds the counts of another line into this one. The percentages are not additive and
        /// stay as they are.
        /// </summary>
        public static void Add(this StudyPeriodResultInfo r, StudyPeriodResultInfo n) {
            r.Total += n.Total;
            r.Attest += n.Attest;
            r.NotPassedBySickness += n.NotPassedBySickness;
            r.NotPassedWithReason += n.NotPassedWithReason;
            r.NotPassedWithoutReason += n.NotPassedWithoutReason;
            r.Students5 += n.Students5;
            r.Students4 += n.Students4;
            r.Students2 += n.Students2;
        }

        public static StudyPeriodResultInfo Sum(this System.Collections.Generic.IEnumerable<StudyPeriodResultInfo> sumMe) {
            return sumMe.Aggregate(new StudyPeriodResultInfo(), (r, n) => {
                r.Add(n);
                return r;
            });
        }
    }
}
