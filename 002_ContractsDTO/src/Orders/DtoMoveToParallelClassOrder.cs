using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает подготовленый приказ по ОУ о переходе в параллельный класс.
	/// </summary>
	[Serializable]
	public class DtoMoveToParallelClassOrder : DtoMoveToOtherClassOrder
	{
        /// <summary>
        /// Тип класса (новый или ранее попавший в одну из групп активности для которых доступны приказы) куда переводят ученика
        /// </summary>
		public ClassType ClassType { get; set; }
	}
}
