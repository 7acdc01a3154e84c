/*
 * Dictionary item for the type of document an attestation rests on, holding one text value that
 * goes to the base item; any string converts implicitly into a new instance.
 */
using System;

using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries {
    [Serializable]
    [RussianNames ( "Тип основания аттестации", "")]
    public class AttestationReasonDocumentType : BaseDtoDictionaryItem {
        public AttestationReasonDocumentType() : base(string.Empty) { }

        public AttestationReasonDocumentType(string text) : base(text) { }

        public static implicit operator AttestationReasonDocumentType(string str) {
            return new AttestationReasonDocumentType(str);
        }
    }
}
