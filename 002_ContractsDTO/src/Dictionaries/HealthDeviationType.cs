/*
 * Text-only dictionary item with one static field that holds the text of a known entry.
 */
using System;

namespace Contracts.DTO.Dictionaries
{
    [Serializable, Attributes.RussianNames("Особенности в состоянии здоровья")]
    public class HealthDeviationType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// The text of a known entry; converting it through the implicit operator gives a matching
        /// item.
        /// </summary>
        public static string HomeLearningInvalid = "Инвалид, обучающийся на дому";
        
        public HealthDeviationType() : base(string.Empty) { }
        public HealthDeviationType(string text) : base(text) { }
        public static implicit operator HealthDeviationType(string str)
        {
            return new HealthDeviationType(str);
        }
    }
}
