/*
 * Serializable dictionary item that keeps only the text given to BaseDtoDictionaryItem; the
 * parameterless constructor gives it an empty string.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Послевузовское образование
    /// </summary>
    [Serializable]
    [RussianNames("Послевузовское образование", "")]
    public class PostGraduateEducationType : BaseDtoDictionaryItem
    {
        public PostGraduateEducationType()
            : base(string.Empty)
        {
        }

        public PostGraduateEducationType(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Each string assigned to this type becomes a new item holding that text.
        /// </summary>
        public static implicit operator PostGraduateEducationType(string str)
        {
            return new PostGraduateEducationType(str);
        }
    }
}
