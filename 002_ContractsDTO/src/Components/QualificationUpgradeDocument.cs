using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Components
{
    /// <summary>
    /// Документ о повышении квалификации: номер, серия и дата выдачи. Compared by value, so a copy taken before an edit tells whether the edit changed it.
    /// </summary>
    [Serializable]
    public class QualificationUpgradeDocument : IEquatable<QualificationUpgradeDocument>
    {
        public QualificationUpgradeDocument()
        {
        }

        public QualificationUpgradeDocument(string number, string seria, DateTime? date)
        {
            Number = number;
            Seria = seria;
            Date = date;
        }

        public string Number { get; set; }

        public string Seria { get; set; }

        public DateTime? Date { get; set; }

        public bool Equals(QualificationUpgradeDocument other)
        {
            if (ReferenceEquals(other, null)) return false;
            return Equals(Number, other.Number) &&
                   Equals(Seria, other.Seria) &&
                   Equals(Date, other.Date);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as QualificationUpgradeDocument);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            hash = 29 * hash + (Number != null ? Number.GetHashCode() : 0);
            hash = 29 * hash + (Seria != null ? Seria.GetHashCode() : 0);
            hash = 29 * hash + (Date != null ? Date.GetHashCode() : 0);
            return hash;
        }

        public static bool operator ==(QualificationUpgradeDocument left, QualificationUpgradeDocument right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(QualificationUpgradeDocument left, QualificationUpgradeDocument right)
        {
            return !(left == right);
        }
    }
}
