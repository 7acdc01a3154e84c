/*
 * Text-only dictionary item for work-collective self-government organs, built from a string by
 * constructor or implicit conversion.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Органы самоуправления трудового коллектива", "")]
    public class WorkersControlOrgan : BaseDtoDictionaryItem
    {
        /// <summary>
        /// The parameterless constructor passes an empty string to the base.
        /// </summary>
        public WorkersControlOrgan() : base(string.Empty)
        {
        }

        public WorkersControlOrgan(string text)
            : base(text)
        {
        }

        public static implicit operator WorkersControlOrgan(string str)
        {
            return new WorkersControlOrgan(str);
        }
    }
}
