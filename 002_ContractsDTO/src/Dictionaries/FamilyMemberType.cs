/*
 * Dictionary item holding only its text, which is empty for the parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// степень родства
    /// </summary>
    [Serializable, RussianNames("степень родства")]
    public class FamilyMemberType : BaseDtoDictionaryItem
    {
        public FamilyMemberType() : base(string.Empty) { }
        public FamilyMemberType(string text) : base(text) { }
        /// <summary>
        /// Wraps a string in a new FamilyMemberType each time it is used as one.
        /// </summary>
        public static implicit operator FamilyMemberType(string str)
        {
            return new FamilyMemberType(str);
        }
    }
}
