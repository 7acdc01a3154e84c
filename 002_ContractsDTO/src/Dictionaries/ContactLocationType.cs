/*
 * Dictionary item whose only data is the text passed to BaseDtoDictionaryItem; the parameterless
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Место контакта.
    /// </summary>
    [Serializable]
    [RussianNames("Место контакта")]
    public class ContactLocationType : BaseDtoDictionaryItem
    {
        public ContactLocationType() : base(string.Empty) { }

        public ContactLocationType(string text) : base(text) { }

        /// <summary>
        /// Turns a string into a new item implicitly, so text can be assigned straight to a
        /// property of this type.
        /// </summary>
        public static implicit operator ContactLocationType(string str)
        {
            return new ContactLocationType(str);
        }
    }
}
