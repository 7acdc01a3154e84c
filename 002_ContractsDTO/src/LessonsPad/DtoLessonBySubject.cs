/*
 * Links a lesson to its subject, teacher and lesson type, and to an optional in-depth study type.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;

namespace Contracts.DTO.LessonsPad
{
	[Serializable]
	public class DtoLessonBySubject
	{
		public long LessonId { get; set; }

		public DtoSubject Subject { get; set; }

		public DtoLesson Lesson { get; set; }

		public DtoWorker Teacher { get; set; }

		public LessonType? LessonType { get; set; }

		private AdvancedLearningType deepStudyType;

		/// <summary>
		/// The getter hides the stored type while DeepStudy is false. Assigning null leaves the
		/// stored value as it was, so clearing DeepStudy hides the type without erasing it.
		/// </summary>
		public AdvancedLearningType? DeepStudyType
		{
			get { return DeepStudy ? deepStudyType : (AdvancedLearningType?)null; }
			set
			{
				if (value != null)
				{
					deepStudyType = value.Value;
				}
			}
		}

		public bool DeepStudy { get; set; }
	}
}
