/*
 * Describes an organization linked to an educational institution: its legal form, name,
 * controlling body, notes and the head's full name. The id goes to the base type, and each
 * property reads and writes its own private field. The parameterless constructor leaves every
 * field at its default.
 */
using System;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
	[Serializable]
	public class DtoOrganizationInOu : DtoIdentified
	{
		private JuridicalFormType juridicalFormType;

		public JuridicalFormType JuridicalFormType
		{
			get { return juridicalFormType; }
			set { juridicalFormType = value; }
		}

		private string organizationName;

		public string OrganizationName
		{
			get { return organizationName; }
			set { organizationName = value; }
		}

		private string controlOrgan;

		public string ControlOrgan
		{
			get { return controlOrgan; }
			set { controlOrgan = value; }
		}

		private string notes;

		public string Notes
		{
			get { return notes; }
			set { notes = value; }
		}

		private Fio bossFio;

		public Fio BossFio
		{
			get { return bossFio; }
			set { bossFio = value; }
		}

		/// <summary>
		/// The parameters come in a different order from the property declarations, so positional
		/// calls must follow this order.
		/// </summary>
		public DtoOrganizationInOu(long id, string controlOrgan, JuridicalFormType juridicalFormType,
			string organizationName, string notes, Fio bossFio)
			: base(id)
		{
			this.controlOrgan = controlOrgan;
			this.juridicalFormType = juridicalFormType;
			this.organizationName = organizationName;
			this.notes = notes;
			this.bossFio = bossFio;
		}

		public DtoOrganizationInOu()
		{
			
		}
	}
}
