/*
 * Serializable dictionary item storing only text passed to BaseDtoDictionaryItem, with an empty
 * string from the parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Орган самоуправления ОУ
    /// </summary>
    [Serializable]
    [RussianNames("Орган самоуправления ОУ", "")]
    public class SelfControlOrganType : BaseDtoDictionaryItem
    {
        public SelfControlOrganType()
            : base(string.Empty)
        {
        }

        public SelfControlOrganType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// A string assigned to this type is wrapped in a new item with that text.
        /// </summary>
        public static implicit operator SelfControlOrganType(string str)
        {
            return new SelfControlOrganType(str);
        }
    }
}
