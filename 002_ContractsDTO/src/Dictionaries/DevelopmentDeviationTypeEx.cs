using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    ///<summary>
    /// DTO для справочника "Отклонения в развитии"
    ///</summary>
    [Serializable, RussianNames("Отклонения в развитии")]
    public class DevelopmentDeviationTypeEx : BaseDtoEnumDictionaryItem<DevelopmentDeviationType>
    {
        /// <summary>
        /// Dictionary item keyed by the DevelopmentDeviationType enum value.
        /// </summary>
        public DevelopmentDeviationTypeEx() { }
    }
}
