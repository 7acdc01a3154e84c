/*
 * Serializable dictionary item that carries only the text given to BaseDtoDictionaryItem; built
 * without arguments, the text is an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Документ о переподготовке
    /// </summary>
    [Serializable]
    [RussianNames("Документ о переподготовке", "")]
    public class RetrainingDocumentType : BaseDtoDictionaryItem
    {
        public RetrainingDocumentType()
            : base(string.Empty)
        {
        }

        public RetrainingDocumentType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Lets a string stand in for this type; every conversion creates a new item with that
        /// text.
        /// </summary>
        public static implicit operator RetrainingDocumentType(string str)
        {
            return new RetrainingDocumentType(str);
        }
    }
}
