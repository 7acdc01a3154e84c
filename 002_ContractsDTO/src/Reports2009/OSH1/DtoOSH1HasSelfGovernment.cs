/*
 * Report line holding two string values, TextSelfGovernment and HasPopSovet, with no logic of its
 * own.
 */
namespace Contracts.DTO.Reports2009.OSH1
{
	using System;
	using Contracts.DTO.Reports.OSH1.AbstractReport;

	[Serializable]
	public class DtoOSH1HasSelfGovernment : ReportLine
	{
		public string TextSelfGovernment { get; set; }

		public string HasPopSovet { get; set; }
	}
}
