using System;
using Contracts.DTO.Components;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает подготовленый приказ по ОУ об отмене другого приказа.
	/// </summary>
	[Serializable]
	public class DtoOrderCancelOrder : DtoBaseOrder
	{
		#region Variables

		private Fio cancellorFio;
		private DtoOrderInfo cancelledOrderInfo;

		#endregion
		#region Properties

		/// <summary>
		/// Информация об отменяемом приказе.
		/// </summary>
		public DtoOrderInfo CancelledOrderInfo
		{
			get { return cancelledOrderInfo; }
			set { cancelledOrderInfo = value; }
		}

		/// <summary>
		/// Фио подписанта отменяемого приказа.
		/// </summary>
		public Fio CancellorFio
		{
			// Created on the first read so callers always get a non-null name; setting null brings
			// this back on the next read.
			get
			{
				if (cancellorFio == null)
				{
					cancellorFio = new Fio();
				}
				return cancellorFio;
			}
			set { cancellorFio = value; }
		}

		#endregion
	}
}
