/*
 * Holds a D9 report: a study year, the reporter's name, two standalone counts and an ordered list
 * of report tables. Table1, Table1A and Table2 read positions 0, 1 and 2 of Tables, so the list
 * must be filled in that order.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.D9
{
	[Serializable]
	public class D9Data : DtoMuoReport
	{
		#region Properties

		public DtoStudyYear StudyYear { get; set; }
		public string ReporterName { get; set; } // Имя исполнителя

		/// <summary>
		/// Shown as text. The value lives in the public field further down, which callers set
		/// directly.
		/// </summary>
		public string PartiallyBlindInBlindSchools // слабовидящих в учреждениях для слепых
		{
			get { return partiallyBlindInBlindSchools.ToString(); }
		}

		/// <summary>
		/// This view checks only for a null list, so Tables must hold at least one table before it
		/// is read.
		/// </summary>
		public ReportTable Table1
		{
			get { return Tables == null ? null : Tables[0]; }
		}

		public ReportTable Table1A
		{
			// Returns null while the list holds fewer than two tables, for example a list of one.
			get { return Tables == null || Tables.Count <= 1 ? null : Tables[1]; }
		}

		public ReportTable Table2
		{
			get { return Tables == null || Tables.Count <= 2 ? null : Tables[2]; }
		}

		public string BlindInPartiallyBlindSchools // слепых в учреждениях для слабовидящих
		{
			get { return blindInPartiallyBlindSchools.ToString(); }
		}

		public List<ReportTable> Tables { get; set; }
		#endregion

		#region Fields

		public long partiallyBlindInBlindSchools = 0; // слабовидящих в учреждениях для слепых
		public long blindInPartiallyBlindSchools = 0; // слепых в учреждениях для слабовидящих

		#endregion

		#region IReport Members

		public override ReportType ReportType
		{
			get { return ReportType.D9; }
			set { }
		}

		#endregion
	}
}
