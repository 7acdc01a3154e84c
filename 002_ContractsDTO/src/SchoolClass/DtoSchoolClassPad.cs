namespace Contracts.DTO.SchoolClass
{
	/// <summary>
	/// Представление SchoolClass для панельки классов
	/// </summary>
	[System.Serializable]
	public class DtoSchoolClassPad
	{
		/// <summary>
		/// Класс
		/// </summary>
		public DtoSchoolClass SchoolClass { get; set; }

		/// <summary>
		/// Число учащихся
		/// </summary>
		public long NumberOfStudents { get; set; }

		/// <summary>
		/// There is no parameterless constructor, so serializers that require one cannot create
		/// this type.
		/// </summary>
		public DtoSchoolClassPad(DtoSchoolClass schoolClass, long numberOfStudents)
		{
			NumberOfStudents = numberOfStudents;
			SchoolClass = schoolClass;
		}
	}
}
