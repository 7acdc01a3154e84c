using System;
using System.Collections.Generic;

namespace Contracts.DTO
{
	/// <summary>
	/// Список групп класса с учениками для вкладки "Деление на группы" формы класса
	/// </summary>
	[Serializable]
	public class DtoSchoolClassGroups
	{
		/// <summary>
		/// Класс
		/// </summary>
		public DtoSchoolClass SchoolClass { get; set; }

		/// <summary>
		/// Группы класса с учениками
		/// </summary>
		private IList<DtoStudentGroupWithStudents> groups = new List<DtoStudentGroupWithStudents>();

		/// <summary>
		/// Starts as an empty list, but assigning null is allowed and is then returned as null.
		/// </summary>
		public IList<DtoStudentGroupWithStudents> Groups
		{
			get { return groups; }
			set { groups = value; }
		}

		/// <summary>
		/// Ученики класса
		/// </summary>
		public IList<DtoStudent> ClassStudents { get; set; }

		/// <summary>
		/// Режим классного руководителя для отображения группы по умолчанию
		/// </summary>
		public bool IsClassMasterMode { get; set; }
	}
}
