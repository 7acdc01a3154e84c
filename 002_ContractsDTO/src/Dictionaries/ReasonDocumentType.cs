/*
 * Dictionary item for a reason-document type, holding one text value passed to the base item;
 * strings convert implicitly to new instances.
 */
using System;

using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries {
    [Serializable]
    [RussianNames ( "Тип основания", "")]
    public class ReasonDocumentType : BaseDtoDictionaryItem {
        public ReasonDocumentType() : base(string.Empty) { }

        public ReasonDocumentType(string text) : base(text) { }

        public static implicit operator ReasonDocumentType(string str) {
            return new ReasonDocumentType(str);
        }
    }
}
