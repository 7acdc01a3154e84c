/*
 * Validatable editing contract for one worker award: its type and subtype, award date, and
 * supporting document details.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Award
{
	public interface IEditAwardView : ICanBeValidated
	{
		/// <summary>
		/// Nullable, so a missing award type reads back as null.
		/// </summary>
		WorkerAwardType? WorkerAwardType { get; set; }
		IList<WorkerAwardTypeEx> WorkerAwardList { set; }
		WorkerAwardSubType WorkerAwardSubType { get; set; }
		IList<WorkerAwardSubType> WorkerAwardSubList { set; }
		DateTime? AwardDate { get; set; }
		string DocumentName { get; set; }
		DateTime? DocumentDate { get; set; }
		string DocumentSeria { get; set; }

		string DocumentNumber { get; set; }

		/// <summary>
		/// Raised when the award type changes, so that the subtype list can be reloaded.
		/// </summary>
		event EventHandler AwardTypeChanged;
	}
}
