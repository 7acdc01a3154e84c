/*
 * Wraps one text value as a dictionary entry. It defaults to an empty string, and the implicit
 * conversion lets a plain string become a new instance.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Форма самоуправления трудового коллектива", "")]
    public class WorkersControlType : BaseDtoDictionaryItem
    {
        public WorkersControlType() : base(string.Empty)
        {
        }

        public WorkersControlType(string text) : base(text)
        {
        }

        public static implicit operator WorkersControlType(string str)
        {
            return new WorkersControlType(str);
        }
    }
}
