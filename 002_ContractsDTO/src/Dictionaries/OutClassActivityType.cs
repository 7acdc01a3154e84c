/*
 * Serializable dictionary item carrying only text, passed to BaseDtoDictionaryItem; the
 * parameterless constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Направление Внешкольной детельности
    /// </summary>
    [Serializable]
    [RussianNames("Направление Внешкольной детельности", "")]
    public class OutClassActivityType : BaseDtoDictionaryItem
    {
        public OutClassActivityType()
            : base(string.Empty)
        {
        }

        public OutClassActivityType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Allows a plain string to be assigned to this type, creating a new item with that text.
        /// </summary>
        public static implicit operator OutClassActivityType(string str)
        {
            return new OutClassActivityType(str);
        }
    }
}
