/*
 * Describes the rows of a subject-teacher report and the report object that carries two row lists.
 * ReportData holds SubjectTeacherReportData rows with marks and percentages, and NeattReportData
 * holds SubjectTeacherReportData2 rows. The report fixes its ReportType to SubjectTeacher, and the
 * setter discards any value.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.SubjectTeacher
{
    [Serializable]
    public class SubjectTeacherReportData
    {
        public string ClassGroup { get; set; }
        public int Total { get; set; }
        public string Subject { get; set; }
        public string Period { get; set; }

        public int Attest5 { get; set; }
        public int Attest4 { get; set; }
        public int Attest3 { get; set; }
        public int Attest2 { get; set; }

        public int NotPassedBySickness { get; set; }
        public int NotPassedWithReason { get; set; }
        public int NotPassedWithoutReason { get; set; }
        public int NotPassedCauseNotUsed { get; set; }
        public double AvgMark { get; set; }
        public double ProgressPercent { get; set; }
        public double QualityPercent { get; set; }

        /// <summary>
        /// IsTotalLine only affects TotalText; the numeric Total stays set and readable either way.
        /// </summary>
        public bool IsTotalLine { get; set; }
        /// <summary>
        /// A total line shows an empty cell here, while any other line shows Total as text: Total
        /// 25 with IsTotalLine false gives "25".
        /// </summary>
        public string TotalText
        {
            get { return IsTotalLine ? string.Empty : Total.ToString(); }
        }
    }

    [Serializable]
    public class SubjectTeacherReportData2
    {
        public int Number { get; set; }
        public string Fio { get; set; }
        public string ClassGroup { get; set; }
        public string Subjects { get; set; }
        public string Reason { get; set; }
    }

    [Serializable]
    public class SubjectTeacherReportSerializableData : DtoReport
    {
        public string Fio { get; set; }

        public string Period { get; set; }

        public List<SubjectTeacherReportData> ReportData { get; set; }

        public IList<SubjectTeacherReportData2> NeattReportData { get; set; }

        public override ReportType ReportType
        {
            get { return ReportType.SubjectTeacher; }
            set { }
        }
    }
}
