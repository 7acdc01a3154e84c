/*
 * Base type holding a region's id, name and center flag, a status for each report type, and a
 * display title that the constructor gives a default.
 */
namespace Contracts.DTO.Reports {
	using System;
	using Dictionaries;

	[Serializable]
	public abstract class DtoCalculatedReportsBase {
		public long RegionId { get; set; }

		public string RegionName { get; set; }

		public bool IsCenter { get; set; }

		public const string ReportTypePropertyPrefix = "Report";

		public System.Collections.Generic.IDictionary<ReportType, StatusType> ReportStatus;

		protected DtoCalculatedReportsBase() {
			Title = "Отчеты";
		}

		public string Title { get; set; }
	}
}
