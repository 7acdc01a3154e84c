/*
 * Holds the result rows of a study-period report and the report object that lists them next to a
 * separate Total row. StudyPeriodResultInfo is a value-like record whose equality and hash cover
 * every field. StudyPeriodResultReportData fixes its ReportType to StudyPeriodResult.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.StudyPeriodResult
{
    [Serializable]
    public class StudyPeriodResultInfo : IEquatable<StudyPeriodResultInfo>
    {
        public string ClassType { get; set; }
        public int Total { get; set; }
        public int Attest { get; set; }
        public int NotPassedBySickness { get; set; }
        public int NotPassedWithReason { get; set; }
        public int NotPassedWithoutReason { get; set; }
        public int Students5 { get; set; }
        public int Students4 { get; set; }
        public int Students2 { get; set; }

        public double ProgressPercent { get; set; }
        public double QualityPercent { get; set; }

        #region Сравнение

        /// <summary>
        /// Compares every field with exact equality, counts and both percentages alike. ClassType
        /// goes through object.Equals, so two null class types match.
        /// </summary>
        public bool Equals(StudyPeriodResultInfo obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj.ClassType, ClassType) && obj.Total == Total && obj.Attest == Attest && obj.NotPassedBySickness == NotPassedBySickness && obj.NotPassedWithReason == NotPassedWithReason && obj.NotPassedWithoutReason == NotPassedWithoutReason && obj.Students5 == Students5 && obj.Students4 == Students4 && obj.Students2 == Students2 && obj.ProgressPercent == ProgressPercent && obj.QualityPercent == QualityPercent;
        }

        /// <summary>
        /// The exact type check means an instance of a derived class never equals a
        /// StudyPeriodResultInfo, even when all fields agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof (StudyPeriodResultInfo)) return false;
            return Equals((StudyPeriodResultInfo) obj);
        }

        /// <summary>
        /// Folds each field into the result by multiplying by 397 and XORing in the next value. The
        /// unchecked block lets the multiplication wrap instead of throwing. A null ClassType
        /// contributes 0, which matches Equals treating two nulls as equal.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = (ClassType != null ? ClassType.GetHashCode() : 0);
                result = (result*397) ^ Total;
                result = (result*397) ^ Attest;
                result = (result*397) ^ NotPassedBySickness;
                result = (result*397) ^ NotPassedWithReason;
                result = (result*397) ^ NotPassedWithoutReason;
                result = (result*397) ^ Students5;
                result = (result*397) ^ Students4;
                result = (result*397) ^ Students2;
                result = (result*397) ^ ProgressPercent.GetHashCode();
                result = (result*397) ^ QualityPercent.GetHashCode();
                return result;
            }
        }

        #endregion
    }

    [Serializable]
    public class StudyPeriodResultReportData : DtoReport
    {
        public string StudyPeriod { get; set; }
        public IList<StudyPeriodResultInfo> Info { get; set; }
        public StudyPeriodResultInfo Total { get; set; }

        /// <summary>
        /// The getter always returns StudyPeriodResult and the setter discards its value, so
        /// neither assignment nor deserialization can change it.
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.StudyPeriodResult; }
            set { }
        }
    }
}
