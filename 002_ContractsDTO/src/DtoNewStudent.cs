/*
 * Carries the personal and identity-document data typed in for a student being enrolled, plus a
 * full name assembled from its three name parts.
 */
using System;

using Contracts.DTO.Dictionaries;

namespace Contracts.DTO {
    [Serializable]
    public class DtoNewStudent {
        public CitizenshipType Citizenship { get; set; }
        public string LkNumber { get; set; }
        public string Family { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public DocumentType? DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentSeria { get; set; }
        public string DocumentGivenBy { get; set; }
        public DateTime? DocumentGivenDate { get; set; }
        public DateTime? Birthdate { get; set; }
        public string Birthplace { get; set; }
        public Sex? Sex { get; set; }
        public ClassType? ClassType { get; set; }
        public LanguageType LanguageType { get; set; }

        /// <summary>
        /// Each null part becomes an empty string, so Family "A" with Name and Surname null gives
        /// "A" followed by two spaces; no trimming is done.
        /// </summary>
        public string Fio {
            get {
                return String.Format("{0} {1} {2}", Family, Name, Surname);
            }
        }

        public DtoNewStudent() {

        }
    }
}
