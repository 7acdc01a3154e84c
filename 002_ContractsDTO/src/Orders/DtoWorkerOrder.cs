using System;
using System.Collections.Generic;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Базовый класс приказов по работникам.
	/// </summary>
	[Serializable]
	public class DtoWorkerOrder : DtoBaseOrder
	{
		/// <summary>
		/// Работники приказа.
		/// </summary>
		public IList<DtoWorker> Workers { get; set; }

		/// <summary>
		/// Exposes the workers as a fresh list of the display interface; edits to that list do not
		/// touch Workers, and a null Workers gives null.
		/// </summary>
		public virtual IList<IDtoWorkerForOrder> WorkersToDisplay
		{
			get
			{
				if (Workers == null)
				{
					return null;
				}

				return new List<DtoWorker>(Workers).ConvertAll<IDtoWorkerForOrder>(worker => worker);
			}
		}
	}
}
