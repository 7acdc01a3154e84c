/*
 * Serializable dictionary item for a form of property that adds an optional Okfs code to its text.
 * It also exposes a fixed static set of items built only from text.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип собственности
    /// </summary>
    [Serializable]
    [RussianNames("Тип собственности", "")]
    public class PropertyType : BaseDtoDictionaryItem
    {
        /// <summary>
        /// Код по ОКФС
        /// </summary>
        public string Okfs { get; set; }

        public PropertyType()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// Only this constructor sets Okfs; the other constructors and the implicit conversion
        /// leave it null.
        /// </summary>
        public PropertyType(string text, string okfs)
            : base(text)
        {
            Okfs = okfs;
        }

        public PropertyType(string text)
            : base(text)
        {
        }

        public static implicit operator PropertyType(string str)
        {
            return new PropertyType(str);
        }

        /// <summary>
        /// Негосударственные формы собственности.
        /// </summary>
        public static PropertyType[] NonstateOus
        {
            // Returns the same array instance on every call. readonly keeps the field from being
            // reassigned, but callers can still replace its elements.
            get { return nonstateOus; }
        }

        /// <summary>
        /// Built once when the type is initialised. Each of the 17 string literals goes through the
        /// implicit operator above, so every entry has its text set and Okfs null.
        /// </summary>
        private static readonly PropertyType[] nonstateOus = new PropertyType[]
        {
            "Иностранная собственность",
            "Смешанная иностранная собственность",
            "Собственность благотворительных организаций",
            "Собственность иностранных государств",
            "Собственность иностранных граждан и лиц без гражданства",
            "Собственность иностранных юридических лиц",
            "Собственность международных организаций",
            "Собственность общественных и религиозных организаций(объединений)",
            "Собственность общественных объединений",
            "Собственность политических общественных объединений",
            "Собственность потребительской кооперации",
            "Собственность профессиональных союзов",
            "Собственность религиозных объединений",
            "Собственность российских граждан, постоянно проживающих за границей",
            "Совместная собственность общественных и религиозных организаций (объединений) и иностранная собственность",
            "Совместная частная и иностранная собственность",
            "Частная собственность"
        };
    }
}
