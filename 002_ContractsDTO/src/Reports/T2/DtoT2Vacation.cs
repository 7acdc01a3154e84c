/*
 * Describes one vacation for the T2 report: its type, working period, vacation period, length and
 * reason.
 */
using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.Reports.T2
{
	[Serializable]
	public class DtoT2Vacation
	{
		public string Type { get; set; }

		public Period WorkPeriod { get; set; }

		public Period Period { get; set; }

		public int Length { get; set; }

		public string Reason { get; set; }
	}
}
