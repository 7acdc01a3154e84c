using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	/// <summary>
	/// Предмет
	/// </summary>
	[Serializable]
	public class DtoSubject : DtoIdentified
	{
		public string ShortText { get; set; }

		/// <summary>
		/// Название предмета
		/// </summary>
		public string Subject { get; set; }

		/// <summary>
		/// Группа предметов
		/// </summary>
		public GroupSubject GroupSubject { get; set; }

		public DtoSubject()
		{
		}

		public DtoSubject(long id, string subject, GroupSubject groupSubject)
		{
			Id = id;
			Subject = subject;
			GroupSubject = groupSubject;
		}
	}
}
