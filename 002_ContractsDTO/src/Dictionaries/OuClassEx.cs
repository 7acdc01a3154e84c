using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Вид ОУ на расширенном перечне
    /// </summary>
    [Serializable]
    [RussianNames("Вид ОУ", "Тип ОУ (гимназия ПТУ и т д)")]
    public class OuClassEx : BaseDtoEnumDictionaryItem<OuClass>
    {
        /// <summary>
        /// A short form of the school kind's name.
        /// </summary>
        public virtual string ShortText { get; set; }
    }
}
