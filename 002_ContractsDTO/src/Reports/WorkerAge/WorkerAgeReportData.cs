/*
 * Carries the two tables of worker-age rows. The report type is fixed at WorkerAge.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.WorkerAge
{
	[Serializable]
	public class WorkerAgeReportData : DtoReport
	{
		/// <summary>
		/// Assignments are ignored, so the type always reads WorkerAge.
		/// </summary>
		public override ReportType ReportType
		{
			get { return ReportType.WorkerAge; }
			set { }
		}

		public IList<WorkerAgeLine> Table1 { get; set; }

		public IList<WorkerAgeLine> Table2 { get; set; }
	}
}
