/*
 * A text-only dictionary item: two subjects are equal when their text matches, as
 * BaseDtoDictionaryItem decides.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Предмет, по которому оборудован учебный кабинет.
    /// </summary>
    [Serializable]
    [RussianNames("Учебный предмет кабинета", "")]
    public class CabinetSecuritySubject : BaseDtoDictionaryItem
    {
        public CabinetSecuritySubject() : base(string.Empty) { }

        public CabinetSecuritySubject(string text) : base(text) { }

        /// <summary>
        /// Lets a plain string stand where a subject is expected; a null string gives an item with
        /// null Text.
        /// </summary>
        public static implicit operator CabinetSecuritySubject(string str)
        {
            return new CabinetSecuritySubject(str);
        }
    }
}
