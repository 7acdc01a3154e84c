/*
 * Validatable editing contract for a qualification upgrade: upgrade type, institution, education
 * document, study period and reason document. Every choice is a set-only list paired with a
 * readable, writable selected value.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.Qualification
{
	public interface IEditQualificationUpgradeView:ICanBeValidated
	{
		IList<UpgradeType>UpgradeTypes { set; } 
		UpgradeType UpgradeType { get; set; } 
		IList<UpgOrganisationType>Institutions { set; } 
		UpgOrganisationType Institution { get; set; } 
		IList<EducationDocumentType>DocumentTypes { set; } 
		EducationDocumentType DocumentType { get; set; } 
		string DocumentNumber { get; set; } 
		DateTime? DocumentDate { get; set; } 
		string DocumentSeria { get; set; } 
		/// <summary>
		/// Both ends of the period are nullable, so either one may be left empty.
		/// </summary>
		DateTime? PeriodBeginDate { get; set; } 
		DateTime? PeriodEndDate { get; set; } 
		/// <summary>
		/// Number and date of the reason document whose type is ReasonDocumentType.
		/// </summary>
		string ReasonNumber { get; set; } 
		DateTime? ReasonDate { get; set; }
		IList<ReasonDocumentType> ReasonDocumentTypes { set; }
		ReasonDocumentType ReasonDocumentType { get; set; }
	}
}
