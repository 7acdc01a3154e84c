/*
 * Serializable dictionary item keyed by an OuPropertyFolder value, with an optional parent so
 * folders can nest.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Категория характеристик ОУ", "категория характеристик  ОУ")]
    public class OuPropertyFolderEx : BaseDtoEnumDictionaryItem<OuPropertyFolder>
    {
        /// <summary>
        /// Null when the folder has no parent container.
        /// </summary>
        [RussianNames("Вышестоящий контейнер", "")]
        public virtual OuPropertyFolder? Parent { get; set; }
    }
}
