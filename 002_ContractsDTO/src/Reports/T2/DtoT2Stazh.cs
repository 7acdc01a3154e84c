/*
 * Groups the T2 service-length values under one date string. Each of the four kinds of length is a
 * separate DtoWorkerStazh.
 */
using System;
using Contracts.DTO.WorkerCard;

namespace Contracts.DTO.Reports.T2
{
	[Serializable]
	public class DtoT2Stazh
	{
		public string Date { get; set; }

		public DtoWorkerStazh Total { get; set; }

		public DtoWorkerStazh ExtraPaid { get; set; }

		public DtoWorkerStazh TeachingJob { get; set; }

		public DtoWorkerStazh Uninterrupted { get; set; }
	}
}
