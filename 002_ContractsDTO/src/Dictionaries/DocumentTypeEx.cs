/*
 * Dictionary item keyed by the DocumentType enum.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Документ, удостоверяющий личность
    /// </summary>
    [Serializable]
    [RussianNames("Документ, удостоверяющий личность")]
    public class DocumentTypeEx : BaseDtoEnumDictionaryItem<DocumentType>
    {
        public DocumentTypeEx() { }

        /// <summary>
        /// Sets both the key and its text through the base constructor.
        /// </summary>
        public DocumentTypeEx(DocumentType key, string text) : base(key, text) { }
    }
}
