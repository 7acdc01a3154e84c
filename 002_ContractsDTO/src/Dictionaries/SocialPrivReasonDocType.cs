/*
 * Text-only dictionary item for document types that justify a social privilege. A string converts
 * implicitly into a new instance.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип основания для социальной льготы", "")]
    public class SocialPrivReasonDocType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// The parameterless constructor starts with empty text, and the string constructor takes
        /// the given text.
        /// </summary>
        public SocialPrivReasonDocType() : base(string.Empty)
        {
        }

        public SocialPrivReasonDocType(string text)
            : base(text)
        {
        }

        public static implicit operator SocialPrivReasonDocType(string str)
        {
            return new SocialPrivReasonDocType(str);
        }
    }
}
