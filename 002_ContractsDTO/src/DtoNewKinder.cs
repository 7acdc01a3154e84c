/*
 * Input for registering a new child: citizenship, group, name parts, identity document, birth
 * data, sex and language.
 */
using System;
using Contracts.DTO.Dictionaries;
using Contracts.Utils;

namespace Contracts.DTO
{
    [Serializable]
    public class DtoNewKinder : DtoIdentified
    {
        public CitizenshipType Citizenship { get; set; }

        public string Group { get; set; }

        public string LkNumber { get; set; }

        public string Family { get; set; }

        public string Name { get; set; }

        public string Surname { get; set; }

        /// <summary>
        /// DocumentType and Sex are nullable, so they stay null until a value is chosen.
        /// </summary>
        public DocumentType? DocumentType { get; set; }

        public string DocumentNumber { get; set; }

        public string DocumentSeria { get; set; }

        public string DocumentGivenBy { get; set; }

        public DateTime? DocumentGivenDate { get; set; }

        public DateTime? Birthdate { get; set; }

        public string Birthplace { get; set; }

        public Sex? Sex { get; set; }

        public LanguageType LanguageType { get; set; }

        public string Fio
        {
            get
            {
                // Joins the name parts with single spaces. A null part becomes empty, so Family
                // "Ivanov", Name "Ivan" and a null Surname give "Ivanov Ivan " with a trailing
                // space.
                return string.Format("{0} {1} {2}", Family, Name, Surname);
            }
        }
    }
}
