/*
 * Text dictionary item that also carries an integer InnerId.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// медицинская группа здоровья ученика
    /// </summary>
    [Serializable, RussianNames("Группа здоровья", "медицинская группа здоровья ученика")]
    public class HealthGroupType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// Separate from the text and from anything in the base class; it stays 0 until set.
        /// </summary>
        public int InnerId { get; set; }
        
        public HealthGroupType() : base(string.Empty) { }
        public HealthGroupType(string text) : base(text) { }
        public static implicit operator HealthGroupType(string str)
        {
            return new HealthGroupType(str);
        }
    }
}
