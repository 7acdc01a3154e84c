using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает подготовленый приказ по ОУ о переводе учащихся в выпускной класс'.
	/// </summary>
	[Serializable]
	public class DtoMoveToNextClassOrder : DtoMoveClassUpDownOrder
	{
        /// <summary>
        /// Класс ученика для которого создан приказ на перевод
        /// </summary>
		public ClassTypeEx NewClassType { get; set; }

        /// <summary>
        /// Класс ученика до того как был перемещен приказом
        /// </summary>
        public ClassTypeEx OldClassType { get; set; }
	}
}
