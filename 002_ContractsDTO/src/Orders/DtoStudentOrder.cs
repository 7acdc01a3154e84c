using System;
using System.Collections.Generic;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Базовый класс приказов по учащимся.
	/// </summary>
	[Serializable]
	public class DtoStudentOrder : DtoBaseOrder
	{
		/// <summary>
		/// Starts as an empty list so Students is non-null by default; the setter can still replace
		/// it with null.
		/// </summary>
		private IList<DtoOrderStudent> students = new List<DtoOrderStudent>();

		public DtoStudentOrder()
		{
		}

		public DtoStudentOrder(long id, DtoOrderInfo orderInfo) :
			base(id, orderInfo)
		{
		}

		/// <summary>
		/// Учащиеся приказа.
		/// </summary>
		public IList<DtoOrderStudent> Students
		{
			get { return students; }
			set { students = value; }
		}
	}
}
