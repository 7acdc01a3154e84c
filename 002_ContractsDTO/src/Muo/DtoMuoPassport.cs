using System;

namespace Contracts.DTO.Muo
{
	/// <summary>
	/// Dto-класс для хельп-дескрипшнов паспорта МОУО
	/// </summary>
	[Serializable]
	public class DtoMuoPassport : IEquatable<DtoMuoPassport>
	{
		/// <summary>
		/// Возвращает версию записи паспорта МОУО
		/// </summary>
		public long Version { get; set; }

		/// <summary>
		/// Возвращает идентефикатор записи паспорта МОУО 
		/// </summary>
		public long MuoPassportId { get; private set; }

		/// <summary>
		/// Возвращает объект хелпа-дескрипшна базового паспорта МОУО 
		/// </summary>
		public DtoMuoMainPassport Main { get; set; }

		/// <summary>
		/// The identifier can only be set here; Version and Main stay settable afterwards.
		/// </summary>
		public DtoMuoPassport(long muoPassportId, long version)
		{
			MuoPassportId = muoPassportId;
			Version = version;
		}

		/// <summary>
		/// Two passports are equal only when the main data, the identifier and the version all
		/// match, so a newer version of the same record is not equal.
		/// </summary>
		public bool Equals(DtoMuoPassport dtoMuoPassport)
		{
			if (dtoMuoPassport == null)
			{
				return false;
			}

			if (!Equals(Main, dtoMuoPassport.Main))
			{
				return false;
			}
			if (MuoPassportId != dtoMuoPassport.MuoPassportId)
			{
				return false;
			}
			if (Version != dtoMuoPassport.Version)
			{
				return false;
			}
			return true;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			return Equals(obj as DtoMuoPassport);
		}

		/// <summary>
		/// The (int) cast drops the high 32 bits of the long values; ids that differ only there
		/// still hash alike, which is allowed but causes collisions.
		/// </summary>
		public override int GetHashCode()
		{
			int result = (Main != null ? Main.GetHashCode() : 0);
			result = 29 * result + (int)MuoPassportId;
			result = 29 * result + (int)Version;
			
			return result;
		}
	}
}
