using System;

namespace Contracts.DTO.Orders
{
	/// <summary>
	/// Описывает приказ о совмещении на основной должности.
	/// </summary>
	[Serializable]
	public class DtoJobGrantedOrder : DtoJobSuggestedOrder
	{
	}
}
