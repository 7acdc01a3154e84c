/*
 * One organisation code value paired with its code kind, whose display name comes from
 * OuPassportCodeExtensions.GetText.
 */
using System;

namespace Contracts.DTO.OuPassport {
	[Serializable]
	public class DtoCode {
		public string Name {
			get { return OuPassportCodeExtensions.GetText(Code); }
		}

		public string Value { get; set; }

		public OuPassportCode Code { get; private set; }

		public DtoCode(OuPassportCode code, string value) {
			Code = code;
			Value = value;
		}
	}
}
