/*
 * Serializable dictionary item holding only the text passed to BaseDtoDictionaryItem; the
 * constructor without arguments uses an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Квалификационная категория
    /// </summary>
    [Serializable]
    [RussianNames("Квалификационная категория", "")]
    public class QualificationType : BaseDtoDictionaryItem
    {
        public QualificationType()
            : base(string.Empty)
        {
        }

        public QualificationType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Implicit conversion: an assigned string becomes a new item carrying that text.
        /// </summary>
        public static implicit operator QualificationType(string str)
        {
            return new QualificationType(str);
        }
    }
}
