/*
 * Holds one text value as a dictionary entry. The text is empty by default, and the implicit
 * conversion builds a new instance from a given string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип поощрения рабочего", "")]
    public class WorkerBonusType : BaseDtoDictionaryItem
    {
        public WorkerBonusType() : base(string.Empty)
        {
        }

        public WorkerBonusType(string text) : base(text)
        {
        }

        public static implicit operator WorkerBonusType(string str)
        {
            return new WorkerBonusType(str);
        }
    }
}
