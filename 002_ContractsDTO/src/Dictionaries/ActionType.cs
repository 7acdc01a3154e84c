/*
 * Text-only dictionary item built on BaseDtoDictionaryItem, with an empty text for the
 * parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO Вид мероприятия на котором выступал ученик
    /// </summary>
    [Serializable, RussianNames("Вид мероприятия", "Вид мероприятия на котором выступал ученик")]
    public class ActionType : BaseDtoDictionaryItem
    {
        public ActionType() : base(string.Empty) { }

        public ActionType(string text) : base(text) { }

        /// <summary>
        /// Each assignment from a string creates a new ActionType holding that text.
        /// </summary>
        public static implicit operator ActionType(string str)
        {
            return new ActionType(str);
        }
    }
}
