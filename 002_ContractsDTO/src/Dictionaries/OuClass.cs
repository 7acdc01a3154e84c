/*
 * Byte kinds counted from CommonSchool = 1 up to DeviantSchool = 17. No member is 0, so
 * default(OuClass) has no name.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{

    //табл.1
    [RussianNames("Вид ОУ", "Тип ОУ (гимназия ПТУ и т д)")]
    public enum OuClass : byte
    {
        CommonSchool = 1, 
        EveningSchool,
        Internat, //Интернат
        CadetSchool,
        SummerInternat,
        ProfBeginnerSchool,
        ProfMiddleSchool,
        ProfHigherSchool,
        CorrectionSchool,
        OrphanSchool,
        YoungSchool,
        SocialHelpSchool,
        CorrectionInternat,
        SanatornoForestSchool,
        SanatornoForestSchoolInternat,
        SanatornSchool,
        DeviantSchool,
    }

}
