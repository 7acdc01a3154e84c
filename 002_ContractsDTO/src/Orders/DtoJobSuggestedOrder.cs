using System;
using Contracts.DTO.WorkerCard;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает приказ о совмещении на основной должности.
	/// </summary>
	[Serializable]
	public class DtoJobSuggestedOrder : DtoWorkerOrder
	{
		public DtoStavka Stavka { get; set; }
	}
}
