/*
 * Dictionary item whose only data is the text passed to BaseDtoDictionaryItem; the parameterless
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// степень владения иностранным языком
    /// </summary>
    [Serializable, RussianNames("Знание языка", "степень владения иностранным языком")]
    public class LanguageKnowledgeType : BaseDtoDictionaryItem
    {
        public LanguageKnowledgeType() : base(string.Empty) { }
        public LanguageKnowledgeType(string text) : base(text) { }
        /// <summary>
        /// Lets a string be assigned where a LanguageKnowledgeType is expected; each use creates a
        /// new item.
        /// </summary>
        public static implicit operator LanguageKnowledgeType(string str)
        {
            return new LanguageKnowledgeType(str);
        }
    }
}
