/*
 * Text-based dictionary item for class profiles, with string constants that hold the texts of the
 * known profiles.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO справочника "Профиль класса"
    /// </summary>
    [Serializable]
    [RussianNames("Профиль класса")]
    public class ClassProfileType : BaseDtoDictionaryItem
    {
        public ClassProfileType() : base(string.Empty) { }
        public ClassProfileType(string text) : base(text) { }
        /// <summary>
        /// Combined with the constants below, ClassProfileType p = ClassProfileType.Philological
        /// gives an item whose text is that profile's string.
        /// </summary>
        public static implicit operator ClassProfileType(string str)
        {
            return new ClassProfileType(str);
        }

        #region Профили класса

        /// <summary>
        /// Const values are copied into the calling assemblies at compile time, so changing a text
        /// here needs those callers rebuilt. Any comparison with stored text depends on the exact
        /// characters, including the lower-case None value and the "Другой" prefix shared by two
        /// entries.
        /// </summary>
        public const string InformationTechnology = "Информационно-технологический";
        public const string AgroTechnology = "Агротехнологический";
        public const string IndustrialTechnology = "Индустриально-технологический";
        public const string OtherTechnology = "Другой технологический";
        public const string PhysicalMathematic = "Физико-математический";
        public const string PhysicalChemical = "Физико-химический";
        public const string ChemicalBiological = "Химико-биологический";
        public const string BiologicGeographical = "Биолого-географический";
        public const string SocialEconomical = "Социально-экономический";
        public const string SocialGumanitarniy = "Социально-гуманитарный";
        public const string Philological = "Филологический";
        public const string ArtisticAesthetic = "Художественно-эстетический";
        public const string DefenceSport = "Оборонно-спортивный";
        public const string Other = "Другой";
        public const string None = "нет профиля";

        #endregion
    }
}
