/*
 * Looks up the status of calculated reports by type. GetStatus reads the ReportStatus dictionary
 * of the base and returns Missing for a type with no entry. The string overload takes a property
 * name and turns the part after "Report" into a ReportType.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports
{
	[Serializable]
	public class DtoCalculatedReportsInfo : DtoCalculatedReportsBase
	{
		/// <summary>
		/// These report properties return an empty string. ReportRik76Internats is the only one
		/// that can be set.
		/// </summary>
		public string ReportRik76 => string.Empty;
		public string ReportRik76Filials => string.Empty;
		public string ReportRik76Internats { get; set; }
		public string ReportRik83 => string.Empty;
		public string ReportRik83City => string.Empty;
		public string ReportRik83Village => string.Empty;

		public string ReportRik83EveningSchools => string.Empty;

		public string ReportSv1 => string.Empty;
		public string ReportD4 => string.Empty;
		public string ReportD6 => string.Empty;
		public string ReportD7 => string.Empty;
		public string ReportD9 => string.Empty;
		public string ReportD8 => string.Empty;
		public string ReportD12 => string.Empty;
	}

	public static class DtoCalculatedReportsInfoExtensions
	{
		public static StatusType GetStatus(this DtoCalculatedReportsBase info, string propertyName)
		{
			if (!propertyName.StartsWith("Report"))
				throw new ArgumentException("propertyName");
			// "ReportD7" becomes "D7" and parses to ReportType.D7. Parse is case-sensitive, and a
			// suffix that is not a ReportType member makes it throw.
			var reportType = (ReportType) Enum.Parse(typeof (ReportType), propertyName.Substring("Report".Length));
			return GetStatus(info, reportType);
		}

		public static StatusType GetStatus(this DtoCalculatedReportsBase info, ReportType reportType)
		{
			// A missing entry is a normal result here, not an error.
			if (!info.ReportStatus.ContainsKey(reportType))
				return StatusType.Missing;
			return info.ReportStatus[reportType];
		}
	}
}
