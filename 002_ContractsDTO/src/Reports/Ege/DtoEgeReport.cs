/*
 * Shapes an exam report: per-subject groups of students with a total, the subject list, and
 * per-organisation rows of integer counts.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.Ege
{
	[Serializable]
	public class DtoEgeReport : DtoReport
	{
		public IList<DtoEgeReportGroup> Groups { get; set; }
		public IList<string> Subjects { get; set; }
		public IList<DtoEgeReportOu> Ous { get; set; }

		/// <summary>
		/// Unlike the fixed-type reports, this type is stored as given, so whoever builds the
		/// report must set it.
		/// </summary>
		public override ReportType ReportType { get; set; }
	}

	[Serializable]
	public class DtoEgeReportGroup
	{
		public string Subject { get; set; }
		public IList<DtoEgeReportStudent> Students { get; set; }
		public string Total { get; set; }
	}

	[Serializable]
	public class DtoEgeReportStudent
	{
		public string Fio { get; set; }
		public string BirthDate { get; set; }
		public string Passport { get; set; }
		public string SchoolClass { get; set; }
		/// <summary>
		/// Each student has one Subjects string, while the report keeps a list of subjects.
		/// </summary>
		public string Subjects { get; set; }
		public string Ou { get; set; }
	}

	[Serializable]
	public class DtoEgeReportOu
	{
		public string Name { get; set; }
		public IList<int> Counts { get; set; }
	}
}
