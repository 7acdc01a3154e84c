/*
 * Dictionary item keyed by the ContactType enum; it adds nothing to its base and has only a
 * parameterless constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип контакта
    /// </summary>
    [Serializable]
    [RussianNames("Тип контакта")]
    public class ContactTypeEx : BaseDtoEnumDictionaryItem<ContactType>
    {
        public ContactTypeEx() { }
    }
}
