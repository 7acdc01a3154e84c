/*
 * Dictionary item whose only data is the text passed to BaseDtoDictionaryItem; the parameterless
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO справочника Семейной особенности
    /// </summary>
    [Serializable, RussianNames("Особенности семьи", "Особенности семьи")]
    public class FamilyFeatureType : BaseDtoDictionaryItem
    {
        public FamilyFeatureType() : base(string.Empty) { }

        public FamilyFeatureType(string text) : base(text) { }

        /// <summary>
        /// Creates a new FamilyFeatureType from a string so text can be assigned directly.
        /// </summary>
        public static implicit operator FamilyFeatureType(string str)
        {
            return new FamilyFeatureType(str); 
        }
    }
}
