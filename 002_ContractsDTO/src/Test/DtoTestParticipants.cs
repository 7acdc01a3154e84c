/*
 * Lists who takes a test in one subject. DtoTestParticipants holds the test header fields, the
 * subject, the participant type and a list of DtoTestParticipant entries. Each entry pairs a
 * student-in-class id with a name and class text. Entries have value equality over those three
 * fields, so equal entries match in lists and hashed sets.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Test
{
	[Serializable]
    public class DtoTestParticipant : IEquatable<DtoTestParticipant>
    {
        public Int64 StudentInClassId { get; set; }

        public Fio Fio { get; set; }

        public string Class { get; set; }

        public bool Equals(DtoTestParticipant other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Fio is compared through its own Equals. Class is compared by string value, with null
            // equal to null.
            return other.StudentInClassId == this.StudentInClassId && Equals(other.Fio, this.Fio) && Equals(other.Class, this.Class);
        }

        public override bool Equals(object other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // The type must match exactly, so a derived instance is never equal, in line with the
            // typed Equals.
            if (other.GetType() != typeof(DtoTestParticipant)) return false;
            return Equals((DtoTestParticipant)other);
        }

        public override int GetHashCode()
        {
            // Combines the same three fields as Equals using multiplier 397, with a null part
            // counting as 0. Equal participants therefore hash alike, as long as Fio's hash agrees
            // with its Equals.
            int result = StudentInClassId.GetHashCode();
            result = (result * 397) ^ (Fio != null ? Fio.GetHashCode() : 0);
            result = (result * 397) ^ (Class != null ? Class.GetHashCode() : 0);
            return result;
        }
    }

	[Serializable]
	public class DtoTestParticipants : DtoVersioned
	{
		public bool Editable { get; set; }

		/// <summary>
		/// Код
		/// </summary>
		public string Code { get; set; }

		/// <summary>
		/// Название
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Краткое название
		/// </summary>
		public string ShortText { get; set; }

		/// <summary>
		/// Предмет
		/// </summary>
		public DtoEgeSubject Subject { get; set; }

		/// <summary>
		/// Участники
		/// </summary>
        public IList<DtoTestParticipant> Participants { get; set; }

        public TestParticipantsType ParticipantsType { get; set; }
    }
}
