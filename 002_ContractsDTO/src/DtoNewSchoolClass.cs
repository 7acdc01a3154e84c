using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	[Serializable]
	public class DtoNewSchoolClass
	{
		/// <summary>
		/// Тип класса (номер класса)
		/// </summary>
		public ClassType? ClassType { get; set; }

		/// <summary>
		/// Условия обучения и свойства класса
		/// </summary>
		public DtoSchoolClassProperties Properties { get; set; }

		/// <summary>
		/// Буквенное обозначение класса, например: А, Б, В
		/// </summary>
		public string Letter { get; set; }

		/// <summary>
		/// График обучения. Допустимые значения из словаря.
		/// </summary>
		public StudyingSchedule? Schedule { get; set; }

		/// <summary>
		/// УКП
		/// </summary>
		public DtoUkp Ukp { get; set; }

		/// <summary>
		/// The class number is the numeric value of the ClassType enum; null when no type is
		/// chosen.
		/// </summary>
		public int? Number
		{
			get 
			{
				if (ClassType == null) return null;
				return (int)ClassType;
			}
		}
	}
}
