/*
 * Base order DTO holding an id and a DtoOrderInfo header, where EffectiveDate defaults to the
 * header's date and subclasses may override it.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// DTO for orders.
	/// </summary>
	[Serializable]
	public class DtoBaseOrder : DtoIdentified
	{
		public DtoBaseOrder()
		{
		}

		public DtoBaseOrder(long id, DtoOrderInfo orderInfo) :
			base(id)
		{
			OrderInfo = orderInfo;
		}

		public DtoOrderInfo OrderInfo { get; set; }

		/// <summary>
		/// Действующая дата приказа.
		/// </summary>
		public virtual DateTime EffectiveDate
		{
			// Throws NullReferenceException while OrderInfo is unset, which is the case after the
			// parameterless constructor.
			get { return OrderInfo.Date; }
		}
	}
}
