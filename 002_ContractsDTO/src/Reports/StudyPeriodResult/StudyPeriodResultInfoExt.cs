namespace Contracts.DTO.Reports.StudyPeriodResult {
    using System.Linq;

    public static class StudyPeriodResultInfoExt {
        public static StudyPeriodResultInfo Sum(this System.Collections.Generic.IEnumerable<StudyPeriodResultInfo> sumMe) {
            return sumMe.Aggregate(new StudyPeriodResultInfo(), (r, n) => {
                r.Add(n);
                return r;
            });
        }
    }
}
