using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает подготовленый приказ по ОУ о переходе учащегося в другой класс.
	/// </summary>
	[Serializable]
	public class DtoMoveToOtherClassOrder : DtoStudentOrder, IHasTwoDtoSchoolClass
	{
        /// <summary>
        /// Класс, в который переводят ребенка
        /// </summary>
		public DtoSchoolClass NewSchoolClass { get; set; }

        /// <summary>
        /// Класс, из которого переводят ребенка
        /// </summary>
		public DtoSchoolClass OldSchoolClass { get; set; }

        /// <summary>
        /// Причина перевода
        /// </summary>
		public string Reason { get; set; }

	}
}
