/*
 * Holds one document record: number, series, type, issue date, issuer and an optional free-text
 * name, with value equality over those six fields. DocTypes is an optional lookup that must be
 * assigned before DocumentTypeName is read. Neither it nor ReadOnly takes part in Equals or
 * GetHashCode. ToString builds a one-line description and puts the free-text name first when one
 * is present.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoDocument : IEquatable<DtoDocument>
    {
        private string number;
        private string seria;
        private DocumentType documentType;
        private DateTime? givenDate;
        private string givenBy;
        private string otherDocumentName;
        private readonly bool readOnly;

        /// <summary>
        /// Write-only through DocTypes, and stays null until a caller assigns it.
        /// </summary>
        private EnumDict<DocumentType, DocumentTypeEx> docTypes;

        // Заменяет много параметров в конструкторе, которых не хватает для удобства использования
        public EnumDict<DocumentType, DocumentTypeEx> DocTypes
        {
            set { docTypes = value; }
        }

        public DtoDocument()
        {
        }

        /// <summary>
        /// This is the only constructor that sets readOnly. The others leave it false, and the
        /// readonly field cannot be changed later.
        /// </summary>
        public DtoDocument(string number, string seria, DocumentType documentType, 
            DateTime? givenDate, string givenBy, string otherDocumentName, bool readOnly) :
            this(number, seria, documentType, givenDate, givenBy, otherDocumentName)
        {
            this.readOnly = readOnly;
        }

        public DtoDocument(string number, string seria, DocumentType documentType, 
            DateTime? givenDate, string givenBy, string otherDocumentName)
        {
            this.number = number;
            this.seria = seria;
            this.documentType = documentType;
            this.givenDate = givenDate;
            this.givenBy = givenBy;
            this.otherDocumentName = otherDocumentName;
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public string Seria
        {
            get { return seria; }
            set { seria = value; }
        }

        public DocumentType DocumentType
        {
            get { return documentType; }
            set { documentType = value; }
        }

        public string DocumentTypeName
        {
            get
            {
                // Throws ArgumentException until DocTypes has been set. Otherwise it returns the
                // Text of the entry that docTypes holds for the current documentType.
                if (docTypes == null)
                {
                    throw new ArgumentException("Используется DocumentTypeName при незаданном DocTypes");
                }
                return docTypes[documentType].Text;
            }
        }

        public DateTime? GivenDate
        {
            get { return givenDate; }
            set { givenDate = value; }
        }

        public string GivenBy
        {
            get { return givenBy; }
            set { givenBy = value; }
        }

        public string OtherDocumentName
        {
            get { return otherDocumentName; }
            set { otherDocumentName = value; }
        }

        /// <summary>
        /// признак возможности редактирования записей
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
        }


        /// <summary>
        /// Возвращает строку с информацией о документе
        /// </summary>
        /// <returns>строка с информацией о документе</returns>
        public override string ToString()
        {
            // With no OtherDocumentName, the line starts at the series. Otherwise that name leads,
            // followed by a colon. A missing GivenDate leaves an empty slot after "выдан", and a
            // present one uses the current culture's short date format. Example: Seria 12, Number
            // 345, no date and GivenBy X give "серия 12 №345, выдан , X".
            if (string.IsNullOrEmpty(OtherDocumentName))
            {
                return string.Format("серия {0} №{1}, выдан {2}, {3}", Seria, Number,
                    GivenDate.HasValue ? GivenDate.Value.ToShortDateString() : string.Empty, GivenBy);
            }
            return string.Format("{4}: серия {0} №{1}, выдан {2}, {3}", Seria, Number,
                    GivenDate.HasValue ? GivenDate.Value.ToShortDateString() : string.Empty, GivenBy, OtherDocumentName);
        }

        /// <summary>
        /// Compares the six data fields through the static object.Equals, so matching nulls count
        /// as equal. docTypes and readOnly are ignored, so documents that differ only there are
        /// equal.
        /// </summary>
        public bool Equals(DtoDocument dtoDocument)
        {
            if (dtoDocument == null)
            {
                return false;
            }

            if (!Equals(number, dtoDocument.number))
            {
                return false;
            }
            if (!Equals(seria, dtoDocument.seria))
            {
                return false;
            }
            if (!Equals(documentType, dtoDocument.documentType))
            {
                return false;
            }
            if (!Equals(givenDate, dtoDocument.givenDate))
            {
                return false;
            }
            if (!Equals(givenBy, dtoDocument.givenBy))
            {
                return false;
            }
            if (!Equals(otherDocumentName, dtoDocument.otherDocumentName))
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

            // For the same reference the check above returns true. Anything that is not a
            // DtoDocument becomes null through as and yields false.
            return Equals(obj as DtoDocument);
        }

        public override int GetHashCode()
        {
            // Hashes the same six fields as Equals, multiplying by 29 at each step with unchecked
            // wraparound. Null strings add 0. A null givenDate also adds 0, because a Nullable
            // with no value hashes to 0.
            int result = number != null ? number.GetHashCode() : 0;
            result = 29 * result + (seria != null ? seria.GetHashCode() : 0);
            result = 29 * result + documentType.GetHashCode();
            result = 29 * result + givenDate.GetHashCode();
            result = 29 * result + (givenBy != null ? givenBy.GetHashCode() : 0);
            result = 29 * result + (otherDocumentName != null ? otherDocumentName.GetHashCode() : 0);
            return result;
        }
    }
}
