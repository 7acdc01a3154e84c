/*
 * Validatable editing contract for a retraining record: specialization, document, study period and
 * reason document.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Qualification
{
	public interface IEditRetrainingView : ICanBeValidated
	{
		/// <summary>
		/// Free text, unlike the document type, which comes from a list.
		/// </summary>
		string Specialization { get; set; }
		IList<RetrainingDocumentType> RetrainingDocumentTypes { set; }
		RetrainingDocumentType RetrainingDocumentType { get; set; }

		string DocumentNumber { get; set; }

		DateTime? DocumentDate { get; set; }

		string DocumentSeria { get; set; }

		DateTime? PeriodBeginDate { get; set; }

		DateTime? PeriodEndDate { get; set; }

		string ReasonNumber { get; set; }

		DateTime? ReasonDate { get; set; }

		/// <summary>
		/// Set-only choices for the reason document, paired with ReasonDocumentType.
		/// </summary>
		IList<ReasonDocumentType> ReasonDocumentTypes { set; }

		ReasonDocumentType ReasonDocumentType { get; set; }
	}
}
