using System.Collections.Generic;

namespace Contracts.DTO
{
	/// <summary>
	/// Группа учеников обучения с указанием списка учеников
	/// </summary>
	[System.Serializable]
	public class DtoStudentGroupWithStudents : DtoIdentified
	{
		public DtoStudentGroupWithStudents()
		{
		}

		/// <summary>
		/// Does not call a base constructor with the id; Id is assigned through the inherited
		/// setter.
		/// </summary>
		public DtoStudentGroupWithStudents(long id, string groupName, bool isDefault, DtoSchoolClass schoolClass, IList<DtoStudent> students)
		{
			Id = id;
			GroupName = groupName;
			IsDefault = isDefault;
			SchoolClass = schoolClass;
			Students = students;
		}

		/// <summary>
		/// Назнавние группы
		/// </summary>
		public string GroupName { get; set; }

		/// <summary>
		/// Группа по умолчанию
		/// </summary>
		public bool IsDefault { get; set; }

		/// <summary>
		/// Количество учеников в группе
		/// </summary>
		public int Count
		{
			get
			{
				// Null Students counts as zero.
				if (Students == null) return 0;
				return Students.Count;
			}
		}

		/// <summary>
		/// Коллекция учеников
		/// </summary>
		public IList<DtoStudent> Students { get; set; }

		/// <summary>
		/// Класс
		/// </summary>
		public DtoSchoolClass SchoolClass { get; set; }

		/// <summary>
		/// Text up to and including the first dot, e.g. "5А.Group" gives "5А."; with no dot it is
		/// empty. A null GroupName throws.
		/// </summary>
		public string Prefix
		{
			get { return GroupName.Substring(0, GroupName.IndexOf(".") + 1); }
		}

		public string TextWithoutPrefix
		{
			get
			{
				// Everything after the first dot; without a dot the whole name is returned.
				if (!string.IsNullOrEmpty(GroupName))
					return GroupName.Substring(GroupName.IndexOf(".") + 1);
				return GroupName;
			}
			// Setting rebuilds the full name as number, letter, dot, value, e.g. 5, "А", "Eng"
			// gives "5А.Eng"; without a class only the value is stored.
			set { GroupName = (SchoolClass == null) ? value : string.Format("{0}{1}.{2}", SchoolClass.Number, SchoolClass.Letter, value); }
		}
	}
}
