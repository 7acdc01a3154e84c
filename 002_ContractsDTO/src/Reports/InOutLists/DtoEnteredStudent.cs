/*
 * Defines the entered-pupil and left-pupil list reports. Each pairs a begin and end date and a
 * title with a list of student rows of its own kind. The two reports differ only in row type and
 * in their fixed ReportType.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.InOutLists
{
    #region data model

	[Serializable]
    public class DtoEnteredStudent
    {
        public string Fio { get; set; }
        /// <summary>
        /// BirthDate may be null, but EnterDate cannot; left unset, EnterDate reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public string OuName { get; set; }
        public string Class { get; set; }
        public DateTime EnterDate { get; set; }
        public string OrderNumber { get; set; }
        public string WhereFrom { get; set; }
        public string WhereFromType { get; set; }
    }

	[Serializable]
    public class DtoLeftStudent
    {
        public string Fio { get; set; }
        public DateTime? BirthDate { get; set; }
        public string OuName { get; set; }
        public string Class { get; set; }
        /// <summary>
        /// Only the left-pupil row carries Paralell alongside Class.
        /// </summary>
        public string Paralell { get; set; }
        public DateTime LeavingDate { get; set; }
        public string OrderNumber { get; set; }
        public string LeavingAddress { get; set; }
        public string LeavingPlace { get; set; }
        public string LeavingReason { get; set; }
    }

    #endregion

    [Serializable]
    public class EnteredListReportData : DtoReport
    {
        public override ReportType ReportType
        {
            // Assignments are discarded, so the type stays EnteredList.
            get { return ReportType.EnteredList; }
            set { }
        }

        /// <summary>
        /// Nothing here checks that BeginDate falls before EndDate.
        /// </summary>
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }

        public IList<DtoEnteredStudent> Students { get; set; }
        public string Title { get; set; }
    }

    [Serializable]
    public class LeftListReportData : DtoReport
    {
        public override ReportType ReportType
        {
            // Assignments are discarded, so the type stays LeftList.
            get { return ReportType.LeftList; }
            set { }
        }

        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }

        public IList<DtoLeftStudent> Students { get; set; }
        public string Title { get; set; }
    }
}
