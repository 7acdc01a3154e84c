/*
 * Validatable editing contract for a test's code, names, participant type, date range and
 * subjects.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Test
{
	public interface ITestView : ICanBeValidated
	{
		string Code { get; set; }
		string Text { get; set; }
		string ShortText { get; set; }
		/// <summary>
		/// Set-only list of the types offered, while ParticipantsType reads and writes the one
		/// chosen.
		/// </summary>
		IList<TestParticipantsTypeEx> ParticipantsTypes { set; }
		TestParticipantsTypeEx ParticipantsType { get; set; }
		DateTime? BeginDate { get; set; }
		DateTime? EndDate { get; set; }
		/// <summary>
		/// SubjectsList supplies the choices, and Subjects holds the ones selected.
		/// </summary>
		IList<DtoEgeSubject> SubjectsList{ set; }
		IList<DtoEgeSubject> Subjects { get; set; }
		bool ReadOnly { set; }
	}
}
