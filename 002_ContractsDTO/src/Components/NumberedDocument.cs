using System;
using System.Collections.Generic;
using System.Linq;

namespace Contracts.DTO.Components
{
    /// <summary>
    /// A document part of a worker's record: its number and date, and what else the kind of
    /// document carries. Compared by value, so a copy taken before an edit tells whether the edit
    /// changed it.
    /// </summary>
    [Serializable]
    public abstract class NumberedDocument : IEquatable<NumberedDocument>
    {
        protected NumberedDocument()
        {
        }

        protected NumberedDocument(string number, DateTime? date)
        {
            Number = number;
            Date = date;
        }

        public string Number { get; set; }

        public DateTime? Date { get; set; }

        /// <summary>
        /// The values that make two documents of one kind equal.
        /// </summary>
        protected virtual IEnumerable<object> Values
        {
            get { return new object[] { Number, Date }; }
        }

        public bool Equals(NumberedDocument other)
        {
            return !ReferenceEquals(other, null) && other.GetType() == GetType() && Values.SequenceEqual(other.Values);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NumberedDocument);
        }

        public override int GetHashCode()
        {
            return Values.Aggregate(0, (hash, value) => 29 * hash + (value != null ? value.GetHashCode() : 0));
        }

        /// <summary>
        /// The document as the grids show it: "№12 от 01.02.2026", a missing part left out.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", new[] { string.IsNullOrEmpty(Number) ? null : "№" + Number,
                Date.HasValue ? "от " + Date.Value.ToShortDateString() : null }.Where(part => part != null));
        }

        public static bool operator ==(NumberedDocument left, NumberedDocument right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(NumberedDocument left, NumberedDocument right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    /// A document that also names the kind of document it is.
    /// </summary>
    [Serializable]
    public abstract class TypedDocument<TDocumentType> : NumberedDocument
    {
        protected TypedDocument()
        {
        }

        protected TypedDocument(string number, DateTime? date, TDocumentType documentType) : base(number, date)
        {
            DocumentType = documentType;
        }

        public TDocumentType DocumentType { get; set; }

        protected override IEnumerable<object> Values
        {
            get { return base.Values.Concat(new object[] { DocumentType }); }
        }

        /// <summary>
        /// The kind first: "приказ №12 от 01.02.2026".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", DocumentType, base.ToString()).Trim();
        }
    }

    /// <summary>
    /// Документ об аттестации (или о льготе): номер и дата выдачи.
    /// </summary>
    [Serializable]
    public class AttestationDocument : NumberedDocument
    {
        public AttestationDocument()
        {
        }

        public AttestationDocument(string number, DateTime? date) : base(number, date)
        {
        }
    }

    /// <summary>
    /// Основание аттестации: вид, номер и дата документа.
    /// </summary>
    [Serializable]
    public class AttestationReason : TypedDocument<Dictionaries.AttestationReasonDocumentType>
    {
        public AttestationReason()
        {
        }

        public AttestationReason(string number, DateTime? date, Dictionaries.AttestationReasonDocumentType documentType)
            : base(number, date, documentType)
        {
        }
    }

    /// <summary>
    /// Документ о повышении квалификации: номер, серия и дата выдачи.
    /// </summary>
    [Serializable]
    public class QualificationUpgradeDocument : NumberedDocument
    {
        public QualificationUpgradeDocument()
        {
        }

        public QualificationUpgradeDocument(string number, string seria, DateTime? date) : base(number, date)
        {
            Seria = seria;
        }

        public string Seria { get; set; }

        protected override IEnumerable<object> Values
        {
            get { return base.Values.Concat(new object[] { Seria }); }
        }
    }

    /// <summary>
    /// Основание повышения квалификации: вид, номер и дата документа.
    /// </summary>
    [Serializable]
    public class QualificationUpgradeReason : TypedDocument<Dictionaries.ReasonDocumentType>
    {
        public QualificationUpgradeReason()
        {
        }

        public QualificationUpgradeReason(string number, DateTime? date, Dictionaries.ReasonDocumentType documentType)
            : base(number, date, documentType)
        {
        }
    }

    /// <summary>
    /// Документ, подтверждающий льготу: вид, номер и дата выдачи.
    /// </summary>
    [Serializable]
    public class SocialPrivilegeDocument : TypedDocument<Dictionaries.SocialPrivReasonDocType>
    {
    }
}
