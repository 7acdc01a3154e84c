/*
 * Wraps a single text as a dictionary entry. A bare string converts implicitly into a new
 * instance, and the parameterless constructor starts from an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Вакансии по предмету", "справочник вакансий по предмету")]
    public class SubjectVacancyType : BaseDtoDictionaryItem
    {
        public SubjectVacancyType() : base(string.Empty)
        {
        }

        public SubjectVacancyType(string text) : base(text)
        {
        }

        public static implicit operator SubjectVacancyType(string str)
        {
            return new SubjectVacancyType(str);
        }
    }
}
