/*
 * MuoPropertyType lists long ids that continue past the MuoPropertyFolder ids. The Rik74 members
 * take odd values from 127301767 to 127301781, and D4StudentAutoOnOtherBalance takes 127301782;
 * Test and Test2 are negative. MuoPropertyTypeDataType is a separate int enum numbered 0–4.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип характеристики МУО", "")]
    public enum MuoPropertyType : long
    {
        Rik74MukInCity = 127301767,
        Rik74StudyCenterInCity = 127301769,
        Rik74MasterInCity = 127301771,
        Rik74BrigadInCity = 127301773,
        Rik74MukInVillage = 127301775,
        Rik74StudyCenterInVillage = 127301777,
        Rik74MasterInVillage = 127301779,
        Rik74BrigadInVillage = 127301781,
        D4StudentAutoOnOtherBalance = 127301782,

        Test = -1,
        Test2 = -2,
    }

    public enum MuoPropertyTypeDataType
    {
        BoolType = 0,
        IntType = 1,
        DoubleType = 2,
        StringType = 3,
        DoubleTypeWithNOWord = 4,
    }
}
