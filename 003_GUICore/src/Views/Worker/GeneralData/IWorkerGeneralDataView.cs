/*
 * Validatable editing contract for a worker's personal data: name parts, birth details,
 * citizenship, education, marital status, tax and pension numbers, and six identity or insurance
 * document editors. Lists of choices are set-only, while chosen values can be read back. The two
 * set-only flags control whether personal data is read-only and whether the ShowLKarta action is
 * visible.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Controls;
using GUI.Core.Documents;

namespace GUI.Core.Views.Worker.GeneralData
{
	public interface IWorkerGeneralDataView : ICanBeValidated
	{
		bool PersonalDataReadOnly { set; }
		bool ShowLKartaVisible { set; }
		string IxmenexCode { get; set; }
		string LkNumber { get; set; }
		string FioFamily { get; set; }
		string FioName { get; set; }
		string FioSurname { get; set; }
		/// <summary>
		/// Nullable, so a value left unspecified reads as null; Education works the same way, but
		/// Citizenship and MaritalStatus are not nullable.
		/// </summary>
		Sex? Sex { get; set; }
		string BirthPlace { get; set; }
		DateTime? BirthDate { get; set; }
		DateTime? LivingPlaceRegistrationDate { get; set; }
		CitizenshipType Citizenship { get; set; }
		IList<CitizenshipType> CitizenshipsList { set; }
		EducationType? Education { get; set; }
		IList<EducationTypeEx> EducationsList { set; }
		MaritalStatusType MaritalStatus { get; set; }
		IList<MaritalStatusType> MaritalStatusesList { set; }
		bool YoungSpecialist { get; set; }
		string InnNumber { get; set; }
		string Pensionnoe { get; set; }
		/// <summary>
		/// Each document is edited through its own IAdvancedTextBox, and these are only read, never
		/// replaced.
		/// </summary>
		IAdvancedTextBox PassportAdvancedTextBox { get; }
		IAdvancedTextBox BirthCertificateAdvancedTextBox { get; }
		IAdvancedTextBox ResidencePermitAdvancedTextBox { get; }
		IAdvancedTextBox TempIdDocumentAdvancedTextBox { get; }
		IAdvancedTextBox OtherDocumentAdvancedTextBox { get; }
		IAdvancedTextBox MedicalInsuranceAdvancedTextBox { get; }

		/// <summary>
		/// Raised by the ShowLKarta action that ShowLKartaVisible shows or hides.
		/// </summary>
		event EventHandler OnShowLKarta;
	}
}
