using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	/// <summary>
	/// Список учеников класса с оценками по предмету
	/// </summary>
	[Serializable]
	public class DtoSchoolClassMarks
	{
		public IList<DtoStudentWithMarks> Marks { get; set; }

		public StudyPeriodType StudyPeriodType { get; set; }

		public long LessonId { get; set; }

		public long SchoolClassId { get; set; }
	}
}
