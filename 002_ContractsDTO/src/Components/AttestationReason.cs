using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Components
{
    /// <summary>
    /// Основание аттестации: вид, номер и дата документа. Compared by value, so a copy taken before an edit tells whether the edit changed it.
    /// </summary>
    [Serializable]
    public class AttestationReason : IEquatable<AttestationReason>
    {
        public AttestationReason()
        {
        }

        public AttestationReason(string number, DateTime? date, AttestationReasonDocumentType documentType)
        {
            Number = number;
            Date = date;
            DocumentType = documentType;
        }

        public string Number { get; set; }

        public DateTime? Date { get; set; }

        public AttestationReasonDocumentType DocumentType { get; set; }

        public bool Equals(AttestationReason other)
        {
            if (ReferenceEquals(other, null)) return false;
            return Equals(Number, other.Number) &&
                   Equals(Date, other.Date) &&
                   Equals(DocumentType, other.DocumentType);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AttestationReason);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            hash = 29 * hash + (Number != null ? Number.GetHashCode() : 0);
            hash = 29 * hash + (Date != null ? Date.GetHashCode() : 0);
            hash = 29 * hash + (DocumentType != null ? DocumentType.GetHashCode() : 0);
            return hash;
        }

        public static bool operator ==(AttestationReason left, AttestationReason right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(AttestationReason left, AttestationReason right)
        {
            return !(left == right);
        }
    }
}
