using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Components
{
    /// <summary>
    /// Документ об аттестации (или о льготе): номер и дата выдачи. Compared by value, so a copy taken before an edit tells whether the edit changed it.
    /// </summary>
    [Serializable]
    public class AttestationDocument : IEquatable<AttestationDocument>
    {
        public AttestationDocument()
        {
        }

        public AttestationDocument(string number, DateTime? date)
        {
            Number = number;
            Date = date;
        }

        public string Number { get; set; }

        public DateTime? Date { get; set; }

        public bool Equals(AttestationDocument other)
        {
            if (ReferenceEquals(other, null)) return false;
            return Equals(Number, other.Number) &&
                   Equals(Date, other.Date);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AttestationDocument);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            hash = 29 * hash + (Number != null ? Number.GetHashCode() : 0);
            hash = 29 * hash + (Date != null ? Date.GetHashCode() : 0);
            return hash;
        }

        public static bool operator ==(AttestationDocument left, AttestationDocument right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(AttestationDocument left, AttestationDocument right)
        {
            return !(left == right);
        }
    }
}
