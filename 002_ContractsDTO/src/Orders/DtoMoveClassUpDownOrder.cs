using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает подготовленый приказ по ОУ о переводе учащихся в другой класс.
	/// </summary>
	[Serializable]
	public class DtoMoveClassUpDownOrder : DtoCouncilDecision
	{
	}
}
