/*
 * Describes a vacancy of an institution, given by OuId, with base and extra hours, housing offered
 * (rooms, flat type, floor area), subject type and period.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	/// <summary>
	/// Вакансия
	/// </summary>
	[Serializable]
	public class DtoVacancy : DtoIdentified
	{
		public long OuId { get; set; }

		public double BaseHours { get; set; }

		public double AdvHours { get; set; }

		public int Rooms { get; set; }

		public FlatType FlatType { get; set; }

		public SubjectVacancyType SubjectVacancyType { get; set; }

		public double FloorArea { get; set; }

		public Period Period { get; set; }

		/// <summary>
		/// The parameters are not in the order the properties are declared, so positional callers
		/// must match this list exactly.
		/// </summary>
		public DtoVacancy(long id, double advHours, double baseHours, FlatType flatType, double floorArea, long ouId, int rooms, SubjectVacancyType subjectVacancyType, Period period)
			: base(id)
		{
			AdvHours = advHours;
			BaseHours = baseHours;
			FlatType = flatType;
			FloorArea = floorArea;
			OuId = ouId;
			Rooms = rooms;
			SubjectVacancyType = subjectVacancyType;
			Period = period;
		}

		public DtoVacancy()
		{
		}
	}
}
