/*
 * Base record with a numeric Id, a Text and a Type, plus four subclasses told apart only by their
 * RussianNames labels. Only KladrStreet adds a field, a postal index. All members are virtual and
 * settable.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries.Kladr
{
    /// <summary>
    /// КЛАДР
    /// </summary>
    [Serializable, RussianNames("КЛАДР")]
    public class Kladr
    {
        public virtual long Id { get; set; }
        public virtual string Text { get; set; }
        public virtual string Type { get; set; }
        
        public override string ToString()
        {
            // Returns Text, which is null until it is set.
            return Text;
        }
    }
    
    /// <summary>
    /// Регион
    /// </summary>
    [Serializable, RussianNames("Регион")]
    public class KladrRegion : Kladr {}
    
    /// <summary>
    /// Район
    /// </summary>
    [Serializable, RussianNames("Район")]
    public class KladrDistrict : Kladr {}

    /// <summary>
    /// Населенный пункт
    /// </summary>
    [Serializable, RussianNames("Населенный пункт")]
    public class KladrSettlement : Kladr {}

    /// <summary>
    /// Улица
    /// </summary>
    [Serializable, RussianNames("Улица")]
    public class KladrStreet : Kladr
    {
        /// <summary>
        /// Почтовый индекс.
        /// </summary>
        public virtual string PostIndex { get; set; }    
    }
}
