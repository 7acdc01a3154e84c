/*
 * Carries the InvalidsList report: a MuoName and a list of numbered rows, one per pupil, with
 * school, class, study type, address and remarks.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.InvalidsList
{
    #region data models
	[Serializable]
    public class InvalidReportData
    {
        /// <summary>
        /// Number is stored, not taken from list position, so a caller that reorders the list must
        /// keep it in step.
        /// </summary>
        public Int32 Number { get; set; }
        public string Fio { get; set; }
        public string OuIxmenexCode { get; set; }
        public string OuShortName { get; set; }
        /// <summary>
        /// BirthDate is plain text here, unlike the nullable DateTime of the entered and left
        /// lists.
        /// </summary>
        public string BirthDate { get; set; }
        public string ClassName { get; set; }
        public string StudyType { get; set; }
        public string LivingAddress { get; set; }
        public string Remarks { get; set; }

    }
    #endregion

    [Serializable]
    public class InvalidsListReportSerializableData : DtoReport
    {
        public InvalidsListReportSerializableData()
        {
        }

        public string MuoName { get; set; }

        public List<InvalidReportData> Invalids { get; set; }

        public override ReportType ReportType
        {
            get { return ReportType.InvalidsList; }
            // Assignments are discarded, so the type stays InvalidsList.
            set { }
        }
    }
}
