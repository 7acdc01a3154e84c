using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	[Serializable]
	public class DtoEgeSubject : DtoIdentified
	{
		/// <summary>
		/// Название 
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Предмет
		/// </summary>
		public DtoSubject Subject { get; set; }
	}
}
