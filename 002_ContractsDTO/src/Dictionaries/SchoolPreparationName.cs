/*
 * Text-only dictionary item for a list of work names. The parameterless constructor gives the base
 * an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Справочник наименований работ", "")]
    public class SchoolPreparationName : BaseDtoDictionaryItem
    {
        public SchoolPreparationName() : base(string.Empty)
        {
        }

        public SchoolPreparationName(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Each conversion builds a new instance, so converting the same string twice yields two
        /// separate objects.
        /// </summary>
        public static implicit operator SchoolPreparationName(string str)
        {
            return new SchoolPreparationName(str);
        }
    }
}
