/*
 * Holds one student's marks keyed by a long id, plus absence counts nested first by mark type and
 * then by absence type.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	/// <summary>
	/// Ученик с оценками по годам и периодам
	/// </summary>
	[Serializable]
	public class DtoStudentWithMarks
	{
		public Dictionary<StandardMarkType, Dictionary<AbsenceType, int>> Absences { get; set; } 

		public string StudentFio { get; set; }

		public StudyPeriodType StudyPeriodType { get; set; }
		
		public Dictionary<long, DtoStudentMark> Marks { get; set; }

		public long StudentId { get; set; }
	}
}
