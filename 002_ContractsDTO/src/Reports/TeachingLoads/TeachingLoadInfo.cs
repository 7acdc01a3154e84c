/*
 * Describes one teaching-load row: class type, subject, teacher, class name, hours and long ids
 * for student and lesson.
 */
using System;

namespace Contracts.DTO.Reports.TeachingLoads
{
	[Serializable]
	public class TeachingLoadInfo
	{
		public string ClassType { get; set; }

		public string Subject { get; set; }

		public string TeacherFio { get; set; }

		public string SchoolClass { get; set; }

		public long Student { get; set; }

		public double Hours { get; set; }

		public long Lesson { get; set; }
	}
}
