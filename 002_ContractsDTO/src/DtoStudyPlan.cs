using System;

namespace Contracts.DTO
{
	/// <summary>
	/// Учебный план (гос.)
	/// </summary>
	[Serializable]
	public class DtoStudyPlan : DtoIdentified
	{
		public DtoStudyYear StudyYear { get; set; }
	}
}
