/*
 * Describes one job change for the T2 report, with every value, money included, held as a string.
 */
using System;

namespace Contracts.DTO.Reports.T2
{
	[Serializable]
	public class DtoT2JobSuggestedOrder
	{
		public string OrderDate { get; set; }

		public string Department { get; set; }

		public string Reason { get; set; }

		public string Money { get; set; }

		public string JobWorkerClassRating { get; set; }
	}
}
