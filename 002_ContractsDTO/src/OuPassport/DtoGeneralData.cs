/*
 * General data of an educational organisation: names, code, address, director, founders, founding
 * document and managers, with field-by-field equality and a constant hash code.
 */
using System;

using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;


namespace Contracts.DTO.OuPassport {
	[Serializable]
	public class DtoGeneralData {
		public DtoGeneralData() { }

		public DtoGeneralData(string name, string shortName, string ixmenexCode) {
			IxmenexCode = ixmenexCode;
			ShortName = shortName;
			Name = name;
		}

		public Fio DirectorFio { get; set; }

		public SettlementType? SettlementType { get; set; }

		public string Founders { get; set; }

		public string FoundingDocNumber { get; set; }

		public DateTime? FoundingDocDate { get; set; }

		public string EGEResponsible { get; set; }

		public DtoAddress Address { get; set; }

		public string ShortName { get; set; }

		public string Name { get; set; }

		public string IxmenexCode { get; set; }

		public virtual Fio EmployeeManager { get; set; }

		public string EmployeeManagerPosition { get; set; }



		/// <summary>
		/// Compares every field.
		/// </summary>
		public bool Equals(DtoGeneralData data) {
			if (data == null)
				return false;

			// Address, EmployeeManager and DirectorFio are compared through their own Equals, with
			// two nulls counted as equal; strings use == (same characters), and the nullable date
			// and settlement type are equal when both lack a value.
			if (!((Address == null ? data.Address == null : Address.Equals(data.Address))
				&& (EmployeeManager == null ? data.EmployeeManager == null : EmployeeManager.Equals(data.EmployeeManager))
				&& EGEResponsible == data.EGEResponsible && EmployeeManagerPosition == data.EmployeeManagerPosition &&
				Founders == data.Founders && Name == data.Name && FoundingDocDate == data.FoundingDocDate &&
				(DirectorFio == null ? data.DirectorFio == null : DirectorFio.Equals(data.DirectorFio)) &&
				FoundingDocNumber == data.FoundingDocNumber && IxmenexCode == data.IxmenexCode && SettlementType == data.SettlementType &&
				ShortName == data.ShortName)) {
				return false;
			}

			return true;
			}

		public override bool Equals(object obj) {
			// For a non-DtoGeneralData object or null the check fails and base.Equals decides,
			// which gives false for null.
			if (obj is DtoGeneralData) {
				return Equals((DtoGeneralData)obj);
				}

			return base.Equals(obj);
			}

		/// <summary>
		/// A constant hash stays equal for equal objects whatever fields change, but puts every
		/// instance in one bucket of a hashed collection.
		/// </summary>
		public override int GetHashCode() {
			return 1;
		}
	}
}
