using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO Справочника документ об образовании для закладки образование в рабочем
    /// </summary>
    [Serializable, RussianNames("Тип документа об образовании2", "документ об образовании для закладки 'образование' в рабочем")]
    public class EducationDocType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// The parameterless constructor uses an empty text.
        /// </summary>
        public EducationDocType() : base(string.Empty) { }

        public EducationDocType(string text) : base(text) { }

        /// <summary>
        /// Lets a plain string be assigned where this type is expected.
        /// </summary>
        public static implicit operator EducationDocType(string str)
        {
            return new EducationDocType(str);
        }
    }
}
