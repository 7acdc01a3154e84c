/*
 * Dictionary item holding only the text passed to BaseDtoDictionaryItem; it is empty by default.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// характер работы
    /// </summary>
    [Serializable, RussianNames("характер работы")]
    public class JobCharacter : BaseDtoDictionaryItem
    {
        public JobCharacter() : base(string.Empty) { }
        public JobCharacter(string text) : base(text) { }
        /// <summary>
        /// Implicit conversion that wraps a string in a new JobCharacter.
        /// </summary>
        public static implicit operator JobCharacter(string str)
        {
            return new JobCharacter(str);
        }
    }
}
