/*
 * Holds one D7 report, made of a study year and its list of basic lines, under a fixed report
 * type.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.D7
{
	[Serializable]
	public class D7Report : DtoMuoReport
	{
		public DtoStudyYear StudyYear { get; set; }

		public List<D7BasicLine> Lines { get; set; }

		public override ReportType ReportType
		{
			get { return ReportType.D7; }
			// Assignments are discarded, so ReportType stays D7 even when a serializer or caller
			// sets it.
			set { }
		}
	}
}
