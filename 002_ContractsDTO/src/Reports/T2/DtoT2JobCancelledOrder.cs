/*
 * Carries the reason, dismissal date and order date and number, all as strings, for the T2 report.
 */
using System;

namespace Contracts.DTO.Reports.T2
{
	[Serializable]
	public class DtoT2JobCancelledOrder
	{
		public string Reason { get; set; }

		public string FireDate { get; set; }

		public string OrderDate { get; set; }

		public string OrderNumber { get; set; }
	}
}
