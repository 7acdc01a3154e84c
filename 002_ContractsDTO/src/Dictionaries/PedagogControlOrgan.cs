/*
 * Serializable dictionary item made of nothing but the text passed to BaseDtoDictionaryItem; the
 * constructor without arguments passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Орган управления педагогических работников
    /// </summary>
    [Serializable]
    [RussianNames("Орган управления педагогических работников", "")]
    public class PedagogControlOrgan : BaseDtoDictionaryItem
    {
        public PedagogControlOrgan()
            : base(string.Empty)
        {
        }

        public PedagogControlOrgan(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Implicit conversion that wraps any assigned string in a new item of this type.
        /// </summary>
        public static implicit operator PedagogControlOrgan(string str)
        {
            return new PedagogControlOrgan(str);
        }
    }
}
