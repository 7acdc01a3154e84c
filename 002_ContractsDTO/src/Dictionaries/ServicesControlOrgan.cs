/*
 * Text-only dictionary item for staff self-government organs, built from a string by its
 * constructor or by implicit conversion.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Органы самоуправления обслуживающего персонала", "")]
    public class ServicesControlOrgan : BaseDtoDictionaryItem
    {
        public ServicesControlOrgan() : base(string.Empty)
        {
        }

        public ServicesControlOrgan(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Lets a plain string be assigned where a ServicesControlOrgan is expected, and each
        /// assignment creates a new instance.
        /// </summary>
        public static implicit operator ServicesControlOrgan(string str)
        {
            return new ServicesControlOrgan(str);
        }
    }
}
