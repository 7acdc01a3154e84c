using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип приказа
    /// </summary>
    [Serializable]
    [RussianNames("Тип приказа", "")]
    public class OrderTypeEx : BaseDtoEnumDictionaryItem<OrderType>
    {
        /// <summary>
        /// Префикс
        /// </summary>
        [RussianNames("Префикс", "")]
        public virtual string Prefix { get; set; }

        /// <summary>
        /// Класс приказа
        /// </summary>
        [RussianNames("Класс приказа", "")]
        public virtual string OrderClass { get; set; }
    }
}
