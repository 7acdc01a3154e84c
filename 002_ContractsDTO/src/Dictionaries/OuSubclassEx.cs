using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Подвид ОУ
    /// </summary>
    [Serializable]
    [RussianNames("Подвид ОУ", "")]
    public class OuSubclassEx : BaseDtoEnumDictionaryItem<OuSubclass>
    {
        /// <summary>
        /// Вид ОУ
        /// </summary>
        public OuClassEx OuClass { get; set; }
    }
}
