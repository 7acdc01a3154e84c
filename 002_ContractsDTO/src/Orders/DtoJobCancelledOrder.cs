using System;
using Contracts.DTO.WorkerCard;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает приказ об отмене совмещения.
	/// </summary>
	[Serializable]
	public class DtoJobCancelledOrder : DtoJobSuggestedOrder
	{
		#region Properties

		/// <summary>
		/// Номер приказа вышестоящей организации об отмене совмещения.
		/// </summary>
		public string OrganNumber { get; set; }

		/// <summary>
		/// Дата об отмене совмещения.
		/// </summary>
		public DateTime? CancelledDate { get; set; }

		/// <summary>
		/// Дата приказа вышестоящей организации об отмене совмещения.
		/// </summary>
		public DateTime? OrganDate { get; set; }

		/// <summary>
		/// Причина отмены совмещения, указанная на Рабочей карточке.
		/// </summary>
		public string CancelledReason { get; set; }

		/// <summary>
		/// Причина отмены совмещения, указанная в приказе.
		/// </summary>
		public string Reason { get; set; }

		#endregion
	}
}
