/*
 * Dictionary item whose only data is the text passed to BaseDtoDictionaryItem; the parameterless
 * constructor passes an empty string.
 */
using System;
using Contracts.Attributes;


namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// DTO Справочника "Вышестоящее ведомство"
    /// </summary>
    [Serializable, RussianNames("Вышестоящее ведомство", "вышестоящее по отношению к данному ОУ ведомство")]
    public class BossInstitutionType : BaseDtoDictionaryItem
    {
        public BossInstitutionType() : base(string.Empty) { }
        public BossInstitutionType(string text) : base(text) { }
        /// <summary>
        /// Implicit conversion that creates a new BossInstitutionType from a string, so callers can
        /// assign literals or stored text directly.
        /// </summary>
        public static implicit operator BossInstitutionType(string str)
        {
            return new BossInstitutionType(str);
        }
    }
}
