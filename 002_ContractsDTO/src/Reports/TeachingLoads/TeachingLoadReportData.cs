/*
 * Carries teaching-load rows. Unlike the T2 and worker-age reports, its report type is a settable
 * property that the caller must fill in.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.TeachingLoads
{
	[Serializable]
	public class TeachingLoadReportData : DtoReport
	{
		public override ReportType ReportType { get; set; }

		public IList<TeachingLoadInfo> Table { get; set; }
	}
}
