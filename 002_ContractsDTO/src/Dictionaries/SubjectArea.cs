/*
 * Holds one text value as a dictionary entry. The parameterless constructor passes an empty
 * string, and the implicit conversion turns any string into a new instance.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Область предмета в федеральном учебном плане", "")]
    public class SubjectArea : BaseDtoDictionaryItem
    {
        public SubjectArea() : base(string.Empty)
        {
        }

        public SubjectArea(string text) : base(text)
        {
        }

        public static implicit operator SubjectArea(string str)
        {
            return new SubjectArea(str);
        }
    }
}
