/*
 * Holds an enum-keyed dictionary item for SettlementType and a city test on a nullable
 * SettlementType.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Тип населенного пункта
    /// </summary>
    [Serializable]
    [RussianNames("Тип населенного пункта", "тип населенного пункта")]
    public class SettlementTypeEx : BaseDtoEnumDictionaryItem<SettlementType>
    {
    }

    public static class SettlementTypeExt
    {
        /// <summary>
        /// True when the value is null or anything other than the enum default (0); only the
        /// default value itself gives false.
        /// </summary>
        public static bool IsCity(this SettlementType? settlementType)
        {
            return settlementType == null || settlementType != default(SettlementType);
        }
    }
}
