/*
 * Extra contact and registration details of an educational organisation: phone, fax, mail, site,
 * opening and charter data, attestation date and classification values, with a check for whether
 * any of them is filled.
 */
using System;

using Contracts.DTO.Dictionaries;


namespace Contracts.DTO.OuPassport {
	[Serializable]
	public class DtoAdditionalInfo {
		public virtual string Phone { get; set; }

		public virtual string Fax { get; set; }

		public virtual string Email { get; set; }

		public virtual string WebSite { get; set; }

		public virtual DateTime? OpenOuDate { get; set; }

		public virtual string OrganOpenOu { get; set; }

		public virtual string OrganUstavOu { get; set; }

		public virtual string NumberUstavOu { get; set; }

		public virtual DateTime? UstavOuDate { get; set; }

		public virtual DateTime? AttestationOuDate { get; set; }

		public virtual BossInstitutionType Vedomstvo { get; set; }

		public virtual PropertyType PropertyType { get; set; }

		public virtual JuridicalFormType JuridicalForm { get; set; }

		public virtual OuClass? OuClass { get; set; }

		public virtual OuSubclass? OuSubclass { get; set; }

		/// <summary>
		/// True only when all fifteen properties are null; an empty string still counts as filled.
		/// The properties are virtual, so an override's getter is what gets tested here.
		/// </summary>
		public bool IsEmpty {
			get {
				return AttestationOuDate == null && Email == null && Fax == null &&
					JuridicalForm == null && NumberUstavOu == null && OpenOuDate == null && OrganOpenOu == null && OrganUstavOu == null &&
					OuClass == null && OuSubclass == null && Phone == null && PropertyType == null && UstavOuDate == null &&
					Vedomstvo == null && WebSite == null;
			}
		}
	}
}
