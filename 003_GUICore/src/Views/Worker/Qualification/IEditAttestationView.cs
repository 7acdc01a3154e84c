/*
 * Validatable editing contract for a worker's attestation: date, decision, rating, document,
 * issuing organ and reason document.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Qualification
{
	public interface IEditAttestationView:ICanBeValidated
	{
		DateTime? AttestationDate { get; set; }
		string AttestationDecision { get; set; }
		/// <summary>
		/// Ratings, OrganTypes and ReasonTypes are set-only lists of choices, and each pairs with a
		/// property holding the selection.
		/// </summary>
		IList<WorkerRating> Ratings { set; }
		WorkerRating Rating { get; set; }
		DateTime? DocumentDate { get; set; }
		string DocumentNumber { get; set; }
		IList<PrikazOrganType> OrganTypes { set; }
		PrikazOrganType OrganType { get; set; }
		IList<AttestationReasonDocumentType> ReasonTypes { set; }
		AttestationReasonDocumentType ReasonType { get; set; }
		string ReasonNumber { get; set; }
		DateTime? ReasonDate { get; set; }
		/// <summary>
		/// Write-only flag, so the view cannot report it back.
		/// </summary>
		bool CreatedByOrder { set; }
	}
}
