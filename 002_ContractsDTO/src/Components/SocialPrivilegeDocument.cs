using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Components
{
    /// <summary>
    /// Документ, подтверждающий льготу: вид, номер и дата выдачи. Compared by value, so a copy taken before an edit tells whether the edit changed it.
    /// </summary>
    [Serializable]
    public class SocialPrivilegeDocument : IEquatable<SocialPrivilegeDocument>
    {
        public SocialPrivilegeDocument()
        {
        }

        public SocialPrivilegeDocument(SocialPrivReasonDocType documentType, string number, DateTime? date)
        {
            DocumentType = documentType;
            Number = number;
            Date = date;
        }

        public SocialPrivReasonDocType DocumentType { get; set; }

        public string Number { get; set; }

        public DateTime? Date { get; set; }

        public bool Equals(SocialPrivilegeDocument other)
        {
            if (ReferenceEquals(other, null)) return false;
            return Equals(DocumentType, other.DocumentType) &&
                   Equals(Number, other.Number) &&
                   Equals(Date, other.Date);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SocialPrivilegeDocument);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            hash = 29 * hash + (DocumentType != null ? DocumentType.GetHashCode() : 0);
            hash = 29 * hash + (Number != null ? Number.GetHashCode() : 0);
            hash = 29 * hash + (Date != null ? Date.GetHashCode() : 0);
            return hash;
        }

        public static bool operator ==(SocialPrivilegeDocument left, SocialPrivilegeDocument right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(SocialPrivilegeDocument left, SocialPrivilegeDocument right)
        {
            return !(left == right);
        }
    }
}
