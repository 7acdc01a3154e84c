using System;

namespace Contracts.DTO.Muo
{
	/// <summary>
	/// Dto-класс для хельп-дескрипшнов базового паспорта МОУО 
	/// </summary>
	[Serializable]
	public class DtoMuoMainPassport : IEquatable<DtoMuoMainPassport>
	{
		#region The public methods

		/// <summary>
		/// Field-by-field comparison of all fifteen fields; it must cover the same fields as
		/// GetHashCode or equal passports may hash differently.
		/// </summary>
		public bool Equals(DtoMuoMainPassport dtoMuoMainPassport)
		{
			if (dtoMuoMainPassport == null)
			{
				return false;
			}
			// The address compares through DtoAddress's own Equals, so its equality rules decide
			// this field.
			if (!Equals(address, dtoMuoMainPassport.address))
			{
				return false;
			}
			if (!Equals(muoName, dtoMuoMainPassport.muoName))
			{
				return false;
			}
			if (!Equals(bossJobName, dtoMuoMainPassport.bossJobName))
			{
				return false;
			}
			if (!Equals(bossFio, dtoMuoMainPassport.bossFio))
			{
				return false;
			}
			if (!Equals(bossPhone, dtoMuoMainPassport.bossPhone))
			{
				return false;
			}
			if (!Equals(bossEmail, dtoMuoMainPassport.bossEmail))
			{
				return false;
			}
			if (!Equals(assistentJobName, dtoMuoMainPassport.assistentJobName))
			{
				return false;
			}
			if (!Equals(assistentFio, dtoMuoMainPassport.assistentFio))
			{
				return false;
			}
			if (!Equals(assistentPhone, dtoMuoMainPassport.assistentPhone))
			{
				return false;
			}
			if (!Equals(kuratorFio, dtoMuoMainPassport.kuratorFio))
			{
				return false;
			}
			if (!Equals(okato, dtoMuoMainPassport.okato))
			{
				return false;
			}
			if (!Equals(okfs, dtoMuoMainPassport.okfs))
			{
				return false;
			}
			if (!Equals(okogu, dtoMuoMainPassport.okogu))
			{
				return false;
			}
			if (!Equals(okpo, dtoMuoMainPassport.okpo))
			{
				return false;
			}
			if (!Equals(responsibleFio, dtoMuoMainPassport.responsibleFio))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reference check first; any other type or null falls through the as-cast to the typed
		/// overload, which returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			return Equals(obj as DtoMuoMainPassport);
		}

		/// <summary>
		/// Folds the fields into a hash with multiplier 29, and null counts as 0, so two passports
		/// with all fields null both hash to 0.
		/// </summary>
		public override int GetHashCode()
		{
			// The order of terms matters: for example address hash 1 and name hash 2 give 1*29+2 =
			// 31, and swapping the two values gives 2*29+1 = 59.
			int result = (address != null ? address.GetHashCode() : 0);
			result = 29 * result + (muoName != null ? muoName.GetHashCode() : 0);
			result = 29 * result + (bossJobName != null ? bossJobName.GetHashCode() : 0);
			result = 29 * result + (bossFio != null ? bossFio.GetHashCode() : 0);
			result = 29 * result + (bossPhone != null ? bossPhone.GetHashCode() : 0);
			result = 29 * result + (bossEmail != null ? bossEmail.GetHashCode() : 0);
			result = 29 * result + (assistentJobName != null ? assistentJobName.GetHashCode() : 0);
			result = 29 * result + (assistentFio != null ? assistentFio.GetHashCode() : 0);
			result = 29 * result + (assistentPhone != null ? assistentPhone.GetHashCode() : 0);
			result = 29 * result + (kuratorFio != null ? kuratorFio.GetHashCode() : 0);
			result = 29 * result + (okato != null ? okato.GetHashCode() : 0);
			result = 29 * result + (okfs != null ? okfs.GetHashCode() : 0);
			result = 29 * result + (okogu != null ? okogu.GetHashCode() : 0);
			result = 29 * result + (okpo != null ? okpo.GetHashCode() : 0);
			result = 29 * result + (responsibleFio != null ? responsibleFio.GetHashCode() : 0);
			return result;
		}

		#endregion The public methods

		public DtoMuoMainPassport()
		{
		}

		/// <summary>
		/// The parameters are mapped by name onto the assistent fields, not by their position in
		/// the list.
		/// </summary>
		public DtoMuoMainPassport(DtoAddress address, string assisnentFio, string assisnentJobName,
			string assisnentPhone, string bossEmail, string bossFio, string bossJobName, string bossPhone,
			string kuratorFio, string muoName, string okato, string okfs, string okogu, string okpo, string responsibleFio)
		{
			this.address = address;
			assistentFio = assisnentFio;
			assistentJobName = assisnentJobName;
			assistentPhone = assisnentPhone;
			this.bossEmail = bossEmail;
			this.bossFio = bossFio;
			this.bossJobName = bossJobName;
			this.bossPhone = bossPhone;
			this.kuratorFio = kuratorFio;
			this.muoName = muoName;
			this.okato = okato;
			this.okfs = okfs;
			this.okogu = okogu;
			this.okpo = okpo;
			this.responsibleFio = responsibleFio;
		}

		private DtoAddress address;
		private string muoName;
		/// <summary>
		/// Наименование должности руководителя
		/// </summary>
		private string bossJobName;
		/// <summary>
		/// ФИО руководителя
		/// </summary>
		private string bossFio;
		/// <summary>
		/// Телефон руководителя
		/// </summary>
		private string bossPhone;
		/// <summary>
		/// E-mail руководителя
		/// </summary>
		private string bossEmail;
		/// <summary>
		/// Наименование должности заместителя руководителя
		/// </summary>
		private string assistentJobName;
		/// <summary>
		/// ФИО заместителя руководителя
		/// </summary>
		private string assistentFio;
		/// <summary>
		/// Телефон заместителя руководителя
		/// </summary>
		private string assistentPhone;
		/// <summary>
		/// ФИО руководителя ОУ в куратуре образования
		/// </summary>
		private string kuratorFio;
		/// <summary>
		/// Код по ОКАТО
		/// </summary>
		private string okato;
		/// <summary>
		/// Код по ОКФС
		/// </summary>
		private string okfs;
		/// <summary>
		/// Код по ОКОГУ
		/// </summary>
		private string okogu;
		/// <summary>
		/// Код по ОКПО
		/// </summary>
		private string okpo;
		/// <summary>
		/// ФИО ответственного за ведение карточки
		/// </summary>
		private string responsibleFio;

		/// <summary>
		/// Адрес
		/// </summary>
		public DtoAddress Address
		{
			get { return address; }
			set { address = value; }
		}

		/// <summary>
		/// Название МОУО
		/// </summary>
		public string MuoName
		{
			get { return muoName; }
			set { muoName = value; }
		}

		/// <summary>
		/// Наименование должности руководителя
		/// </summary>
		public string BossJobName
		{
			get { return bossJobName; }
			set { bossJobName = value; }
		}

		/// <summary>
		/// ФИО руководителя
		/// </summary>
		public string BossFio
		{
			get { return bossFio; }
			set { bossFio = value; }
		}

		/// <summary>
		/// Телефон руководителя
		/// </summary>
		public string BossPhone
		{
			get { return bossPhone; }
			set { bossPhone = value; }
		}

		/// <summary>
		/// E-mail руководителя
		/// </summary>
		public string BossEmail
		{
			get { return bossEmail; }
			set { bossEmail = value; }
		}

		/// <summary>
		/// Наименование должности заместителя руководителя
		/// </summary>
		public string AssistentJobName
		{
			get { return assistentJobName; }
			set { assistentJobName = value; }
		}

		/// <summary>
		/// ФИО заместителя руководителя
		/// </summary>
		public string AssistentFio
		{
			get { return assistentFio; }
			set { assistentFio = value; }
		}

		/// <summary>
		/// Телефон заместителя руководителя
		/// </summary>
		public string AssistentPhone
		{
			get { return assistentPhone; }
			set { assistentPhone = value; }
		}

		/// <summary>
		/// ФИО руководителя ОУ в куратуре образования
		/// </summary>
		public string KuratorFio
		{
			get { return kuratorFio; }
			set { kuratorFio = value; }
		}

		/// <summary>
		/// Код по ОКАТО
		/// </summary>
		public string Okato
		{
			get { return okato; }
			set { okato = value; }
		}

		/// <summary>
		/// Код по ОКФС
		/// </summary>
		public string Okfs
		{
			get { return okfs; }
			set { okfs = value; }
		}

		/// <summary>
		/// Код по ОКОГУ
		/// </summary>
		public string Okogu
		{
			get { return okogu; }
			set { okogu = value; }
		}

		/// <summary>
		/// Код по ОКПО
		/// </summary>
		public string Okpo
		{
			get { return okpo; }
			set { okpo = value; }
		}

		/// <summary>
		/// ФИО ответственного за ведение карточки
		/// </summary>
		public string ResponsibleFio
		{
			get { return responsibleFio; }
			set { responsibleFio = value; }
		}
	}
}
