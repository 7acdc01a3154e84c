/*
 * Serializable dictionary item with no data beyond the text passed to BaseDtoDictionaryItem; empty
 * text when built without arguments.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Орган издавший приказ
    /// </summary>
    [Serializable]
    [RussianNames("Орган издавший приказ", "")]
    public class PrikazOrganType : BaseDtoDictionaryItem
    {
        public PrikazOrganType()
            : base(string.Empty)
        {
        }

        public PrikazOrganType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Implicit conversion building a new item from any assigned string.
        /// </summary>
        public static implicit operator PrikazOrganType(string str)
        {
            return new PrikazOrganType(str);
        }
    }
}
