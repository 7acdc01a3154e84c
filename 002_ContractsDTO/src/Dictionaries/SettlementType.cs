/*
 * Byte codes 0 to 6 in declaration order; Village is 0 and therefore the default value.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип населенного пункта", "тип населенного пункта")]
    public enum SettlementType : byte
    {
        Village = 0,
        WorkingSettlement=1,
        CityLess50 = 2,
        City50_100 = 3,
        City100_450 = 4,
        City450_680 = 5,
        CityMore680 = 6
    }
}
