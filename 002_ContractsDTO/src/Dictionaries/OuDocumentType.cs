/*
 * Dictionary item for the kind of a school's (or branch's) document, built from its text and
 * convertible from a plain string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Вид документа ОУ (филиала).
    /// </summary>
    [Serializable]
    [RussianNames("Тип документа ОУ", "")]
    public class OuDocumentType : BaseDtoDictionaryItem
    {
        public OuDocumentType() : base(string.Empty) { }

        public OuDocumentType(string text) : base(text) { }

        /// <summary>
        /// Lets a bare string stand where a document type is expected, creating a new item from it.
        /// </summary>
        public static implicit operator OuDocumentType(string str)
        {
            return new OuDocumentType(str);
        }
    }
}
