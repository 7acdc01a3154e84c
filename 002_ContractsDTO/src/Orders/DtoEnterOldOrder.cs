using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает подготовленый приказ по ОУ о зачислении старого учащегося.
	/// </summary>
	[Serializable]
	public class DtoEnterOldOrder : DtoStudentOrder
	{
		/// <summary>
		/// Откуда прибыл.
		/// </summary>
		public WhereFromType WhereFrom { get; set; }

		/// <summary>
		/// Адрес откуда учащийся прибыл.
		/// </summary>
		public string WhereFromAddress { get; set; }
	}
}
