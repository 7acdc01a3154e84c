/*
 * Wraps one text value as a dictionary entry. The parameterless constructor starts from an empty
 * string, and any string converts implicitly into a new instance.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Откуда прибыл", "откуда прибыл ученик")]
    public class WhereFromType : BaseDtoDictionaryItem
    {
        public WhereFromType() : base(string.Empty)
        {
        }

        public WhereFromType(string text) : base(text)
        {
        }

        public static implicit operator WhereFromType(string str)
        {
            return new WhereFromType(str);
        }
    }
}
