/*
 * Serializable dictionary item consisting only of text passed to BaseDtoDictionaryItem; the empty
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Дефекты речи
    /// </summary>
    [Serializable]
    [RussianNames("Дефекты речи", "дефекты речи школьника")]
    public class SpeechDefectType : BaseDtoDictionaryItem
    {
        public SpeechDefectType()
            : base(string.Empty)
        {
        }

        public SpeechDefectType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Turns an assigned string into a new item with that text.
        /// </summary>
        public static implicit operator SpeechDefectType(string str)
        {
            return new SpeechDefectType(str);
        }
    }
}
