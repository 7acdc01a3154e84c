/*
 * Text-only dictionary item based on BaseDtoDictionaryItem, with an empty text from the
 * parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO справочника Тип документа об образовании
    /// </summary>
    [Serializable, RussianNames("Тип документа об образовании", "Тип документа об образовании")]
    public class EducationDocumentType : BaseDtoDictionaryItem
    {
        public EducationDocumentType() : base(string.Empty) { }

        public EducationDocumentType(string text) : base(text) { }

        /// <summary>
        /// Any string converts implicitly into a new item; the conversion does not check or look up
        /// the value.
        /// </summary>
        public static implicit operator EducationDocumentType(string str)
        {
            return new EducationDocumentType(str);
        }
    }
}
