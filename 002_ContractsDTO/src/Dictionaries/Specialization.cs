/*
 * Text-only dictionary item that converts both ways with string. The string constructor is
 * private, so outside code creates instances from text only through the implicit conversion.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Специальность", "")]
    public class Specialization : BaseDtoDictionaryItem
    {
        public Specialization()
            : base(string.Empty)
        {
        }

        private Specialization(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Returns null for a null item instead of throwing, so a missing specialization becomes a
        /// null string.
        /// </summary>
        public static implicit operator string(Specialization d)
        {
            if (d == null)
            {
                return null;
            }

            return d.Text;
        }

        public static implicit operator Specialization(string str)
        {
            return new Specialization(str);
        }
    }
}
