/*
 * Carries a graduates distribution report for one StudyYear and MuoName, with one list of
 * base-school rows and one of full-school rows. Both row types share the outcome counts of
 * SchoolGraduatesDistribution and add fields of their own.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.GraduatesDistribution
{
    #region data models
    [Serializable]
    public class SchoolGraduatesDistribution
    {
        
        public string OuName { get; set; }
        /// <summary>
        /// Total and Other are 64-bit, while the other counts are 32-bit. Nothing here adds the
        /// parts into Total, so the code that builds a row fills it.
        /// </summary>
        public Int64 Total { get; set; }

        public Int32 Spravka { get; set; }
        public Int32 Attestat { get; set; }
        public Int32 PTU { get; set; }
        public Int32 SSUZ { get; set; }
        public Int32 Courses { get; set; }
        public Int32 Work { get; set; }
        public Int32 NoWorkNoStudy { get; set; }
        public Int32 OutOfRF { get; set; }
        public Int32 Colony { get; set; }

        public Int64 Other { get; set; }
    }

    [Serializable]
    public class BaseSchoolGraduatesDistribution : SchoolGraduatesDistribution
    {
        /// <summary>
        /// These fields exist only on base-school rows.
        /// </summary>
        public Int32 Attestat5 { get; set; }

        public Int32 In10Class { get; set; }
        public Int32 EveningSchool { get; set; }
    }

    [Serializable]
    public class FullSchoolGraduatesDistribution : SchoolGraduatesDistribution
    {
        /// <summary>
        /// These fields exist only on full-school rows.
        /// </summary>
        public Int32 Silver { get; set; }
        public Int32 Gold { get; set; }

        public Int32 VUZ { get; set; }
        public Int32 VSRF { get; set; }
    }
    #endregion

    [Serializable]
    public class GraduatesDistributionReportSerializableData : DtoReport
    {
        public GraduatesDistributionReportSerializableData()
        {
        }

        /// <summary>
        /// A plain year number here, unlike the DtoStudyYear object used by other reports.
        /// </summary>
        public Int32 StudyYear { get; set; }
        public string MuoName { get; set; }

        public IList<BaseSchoolGraduatesDistribution> BaseSchool { get; set; }
        public IList<FullSchoolGraduatesDistribution> FullSchool { get; set; }

        public override ReportType ReportType {
            get { return ReportType.GraduatesDistribution; }
            // Assignments are discarded, so the type stays GraduatesDistribution.
            set { }
        }
    }
}
