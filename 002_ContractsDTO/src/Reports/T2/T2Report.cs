/*
 * Carries all fields of the T2 personnel card for one worker. Most scalar values, dates included,
 * are strings, so they must be formatted before the object is filled. Nested objects hold the
 * passport, military registration, primary occupation, service lengths and cancelled-order data.
 * The lists hold repeating sections such as job changes, languages, education, vacations, family
 * and attestations. The report type is fixed at T2.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkerCard;

namespace Contracts.DTO.Reports.T2
{
	[Serializable]
	public class T2Report : DtoReport
	{
		#region Реквизиты формы Т2

		public Fio Fio { get; set; }

		/// <summary>
		/// Held as a string like the other date fields, so its format is set by whoever fills the
		/// report.
		/// </summary>
		public string Now { get; set; }

		public string RegistryNumber { get; set; }

		public string RegistryLetter { get; set; }

		public string JobCharacter { get; set; }

		public string JobType { get; set; }

		public string Sex { get; set; }

		public string INN { get; set; }

		public string Pensionnoe { get; set; }

		public string OuName { get; set; }

		public string BirthDate { get; set; }

		public string BirthPlace { get; set; }

		public string Citizenship { get; set; }

		public string Education { get; set; }

		public string MaritalStatus { get; set; }

		public string RegAddress { get; set; }

		public string LiveAddress { get; set; }

		public DtoDocument PassportRF { get; set; }

		public DtoMilitaryRegistration MilitaryRegistration { get; set; }

		public DtoOccupation PrimaryOccupation { get; set; }

		public DtoT2Stazh Stazh { get; set; }

		public string JobGrantedOrderNumber { get; set; }

		public string JobGrantedOrderDate { get; set; }

		/// <summary>
		/// Unlike the granted order, which uses two string properties, the cancelled order is a
		/// nested object that also carries the reason and dismissal date.
		/// </summary>
		public DtoT2JobCancelledOrder JobCanceledOrder { get; set; }

		public string PostGraduateEducation { get; set; }

		public IList<DtoT2JobSuggestedOrder> JobChanges { get; set; }

		public IList<DtoForeignLanguage> ForeignLanguages { get; set; }

		public IList<DtoQualificationUpgrade> QualificationUpgrades { get; set; }

		public IList<DtoRetraining> Retrainings { get; set; }

		public IList<DtoWorkerAward> WorkerAwards { get; set; }

		public IList<DtoT2Vacation> Vacations { get; set; }

		public IList<DtoSocialPrivilege> SocialPrivileges { get; set; }

		public IList<DtoEducationDocument> EducationDocuments { get; set; }

		public IList<DtoPostGraduateDocument> PostGraduateDocuments { get; set; }

		public IList<DtoPartTimeStudying> PartTimeStudyings { get; set; }

		public IList<DtoFamilyMember> FamilyMembers { get; set; }

		public IList<DtoAttestation> Attestations { get; set; }

		public IList<DtoOccupation> Occupations { get; set; }

		#endregion

		/// <summary>
		/// The setter discards any value, so the type always reads T2, even after a caller assigns
		/// another type.
		/// </summary>
		public override ReportType ReportType
		{
			get { return ReportType.T2; }
			set { }
		}
	}
}
