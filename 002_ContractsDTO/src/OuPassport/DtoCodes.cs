/*
 * Set of organisation registration codes, one DtoCode per OuPassportCode value. Named properties
 * read and write the Value of the matching entry, UpdateFromCodes swaps entries in wholesale, and
 * Codes hands the entries back out.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.OuPassport {
	[Serializable]
	public class DtoCodes {
		private readonly IDictionary<OuPassportCode, DtoCode> codes = new Dictionary<OuPassportCode, DtoCode>();

		/// <summary>
		/// Filling every enum value up front, with a null Value, means the named properties below
		/// find their key without a missing-key error.
		/// </summary>
		public DtoCodes() {
			foreach (OuPassportCode code in Enum.GetValues(typeof(OuPassportCode))) {
				codes.Add(code, new DtoCode(code, null));
			}
		}

		/// <summary>
		/// The setter changes Value on the stored DtoCode in place rather than replacing the entry.
		/// </summary>
		public string OKPO { get { return codes[OuPassportCode.Okpo].Value; } set { codes[OuPassportCode.Okpo].Value = value; }}

		public string OKATO { get { return codes[OuPassportCode.Okato].Value; } set { codes[OuPassportCode.Okato].Value = value; }}

		public string OKVED { get { return codes[OuPassportCode.Okved].Value; } set { codes[OuPassportCode.Okved].Value = value; }}

		public string OKOGU { get { return codes[OuPassportCode.Okogu].Value; } set { codes[OuPassportCode.Okogu].Value = value; }}

		public string OGRN { get { return codes[OuPassportCode.Ogrn].Value; } set { codes[OuPassportCode.Ogrn].Value = value; }}

		public string INN { get { return codes[OuPassportCode.Inn].Value; } set { codes[OuPassportCode.Inn].Value = value; }}

		public string KPP { get { return codes[OuPassportCode.Kpp].Value; } set { codes[OuPassportCode.Kpp].Value = value; }}

		public string OKTMO { get { return codes[OuPassportCode.Oktmo].Value; } set { codes[OuPassportCode.Oktmo].Value = value; }}

		public string OKOPF { get { return codes[OuPassportCode.Okopf].Value; } set { codes[OuPassportCode.Okopf].Value = value; }}

		public string OKFS { get { return codes[OuPassportCode.Okfs].Value; } set { codes[OuPassportCode.Okfs].Value = value; }}

		/// <summary>
		/// Entries are replaced by reference, so later property writes change the caller's DtoCode
		/// objects; codes not in the list keep their old entry, a repeated code keeps the last one,
		/// and a null list throws.
		/// </summary>
		public void UpdateFromCodes(IList<DtoCode> codeList) {
			foreach (var dtoCode in codeList) {
				codes[dtoCode.Code] = dtoCode;
			}
		}

		/// <summary>
		/// The list is new but holds the same DtoCode objects, so editing a returned item's Value
		/// changes this set too.
		/// </summary>
		public IList<DtoCode> Codes() {
			return new List<DtoCode>(codes.Values);
		}
	}
}
