using System.Collections.Generic;

namespace Contracts.DTO.SchoolClass
{
	/// <summary>
	/// Комплект классов для сохранения параллели классов (id, версия)
	/// </summary>
	[System.Serializable]
	public class DtoClassComplect : DtoVersioned
	{
		#region .ctors

		public DtoClassComplect()
		{
		}

		public DtoClassComplect(long id, string name)
		{
			Id = id;
			Name = name;
		}

		#endregion

		/// <summary>
		/// Название комплекта
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Тип класса
		/// </summary>
		public Dictionaries.ClassType ClassType { get; set; }

		private IList<DtoSchoolClass> dtoSchoolClasses;

		/// <summary>
		/// Коллекция классов в комлпекте
		/// </summary>
		public IList<DtoSchoolClass> DtoSchoolClasses
		{
			// Created lazily so callers can add classes without a null check; assigning null
			// resets it to a new empty list on the next read.
			get
			{
				if (dtoSchoolClasses == null) dtoSchoolClasses = new List<DtoSchoolClass>();
				return dtoSchoolClasses;
			}
			set { dtoSchoolClasses = value; }
		}
	}
}
