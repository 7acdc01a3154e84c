/*
 * Describes a language as a serializable dictionary item that adds a D-7 report code, a foreign
 * flag and an internal id to the text passed to BaseDtoDictionaryItem. The nested InnerIdValue
 * struct lists fixed id constants. LanguageTypeExtensions answers whether an item is a given
 * language by comparing InnerId with those constants. Items built from text alone, through either
 * constructor or the implicit string conversion, keep InnerId at 0, which equals none of the
 * constants, so every check returns false until InnerId is set.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Язык
    /// </summary>
    [Serializable]
    [RussianNames("Язык", "Язык")]
    public class LanguageType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// Код для отчета D-7
        /// </summary>
        [RussianNames("Код для отчета D7", "")]
        public virtual int D7ReportCode { get; set; }

        [RussianNames("является иностранным", "")]
        public virtual bool IsForeign { get; set; }

        #region Внутренние поля 

        /// <summary>
        /// The extension checks compare only this value and never the text, so two items with the
        /// same text but different ids are told apart.
        /// </summary>
        [RussianNames("Код", "")]
        public virtual long InnerId { get; set; }

        #endregion

        /// <summary>
        /// Holds only constants used as plain long values. LanguageTypeExtensions has checks for
        /// the eight ids from Russian to Yakutian.
        /// </summary>
        public struct InnerIdValue
        {
            public const long Russian = 1;
            public const long Bashkirian = 19;
            public const long MariyskiyGor = 44;
            public const long MariyskiyLug = 45;
            public const long Tatarian = 60;
            public const long Chuvashian = 71;
            public const long Tuvian = 63;
            public const long Yakutian = 78;


            public const long Agulsk = 84;
            public const long Greek = 85;
            public const long Negidalsk = 86;
            public const long Oroksk = 87;
            public const long Udygey = 88;
            public const long Ulch = 89;
            public const long Cahursk = 90;
            public const long Shorsk = 91;
            public const long Aneck = 92;
        }

        public LanguageType(string text) : base(text) { }
        public LanguageType() : base(string.Empty) { }
        /// <summary>
        /// Assigning a string literal to a LanguageType variable builds a new item with that text
        /// and InnerId 0.
        /// </summary>
        public static implicit operator LanguageType(string str)
        {
            return new LanguageType(str);
        }
    }

    [Serializable]
    public static class LanguageTypeExtensions
    {
        /// <summary>
        /// Reads InnerId directly, so calling any of these checks on a null reference throws
        /// NullReferenceException.
        /// </summary>
        public static bool IsRussian(this LanguageType languageType)
        {
            return languageType.InnerId == LanguageType.InnerIdValue.Russian;
        }

        public static bool IsBashkirian(this LanguageType languageType)
        {
            return languageType.InnerId == LanguageType.InnerIdValue.Bashkirian;
        }

        public static bool IsMariyskiyGor(this LanguageType languageType)
        {
            return languageType.InnerId == LanguageType.InnerIdValue.MariyskiyGor;
        }

        public static bool IsMariyskiyLug(this LanguageType languageType)
        {
            return languageType.InnerId == LanguageType.InnerIdValue.MariyskiyLug;
        }

        public static bool IsTatarian(this LanguageType languageType)
        {
            return languageType.InnerId == LanguageType.InnerIdValue.Tatarian;
        }

        public static bool IsChuvashian(this LanguageType languageType)
        {
            return languageType.InnerId == LanguageType.InnerIdValue.Chuvashian;
        }

        public static bool IsTuvian(this LanguageType languageType)
        {
            return languageType.InnerId == LanguageType.InnerIdValue.Tuvian;
        }

        public static bool IsYakutian(this LanguageType languageType)
        {
            return languageType.InnerId == LanguageType.InnerIdValue.Yakutian;
        }
    }
}
