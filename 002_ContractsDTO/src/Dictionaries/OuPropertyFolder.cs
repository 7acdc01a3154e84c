/*
 * Long-backed folders with two id schemes: small values 0–18 for the categories from AllProperties
 * to OuRKMPO, and table ids for Sv1 and the Osh1 tables, some large and some in 2922–2927. Test is
 * -1. No table id falls in 0–18, so the two schemes do not collide.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Категория характеристик ОУ", "категория характеристик  ОУ")]
    public enum OuPropertyFolder : long
    {
        AllProperties = 0,
        OuBuildingProperties = 1,
        GeneralProperties = 2,
        StudyingCorpus = 3,
        SleepingCorpus = 4,
        AuxCorpus = 5,
        SportBase = 6,
        Zones = 7,
        OuProvisioning = 8,
        ItTechonologies = 9,
        MedicalBlock = 10,
        Food = 11,
        Library = 12,
        ExtraRooms = 13,
        HandCraftBase = 14,
        TechnicalSupport = 15,
        Security = 16,
        Transport = 17,
        OuRKMPO = 18,

        Test = -1,
        Sv1 = 41180384,
        Osh1Table3 = 49349270,
        Osh1Table4 = 49349272,
        Osh1Table6 = 45000587,
        Osh1Table8 = 2922,
        Osh1Table9 = 2923,
        Osh1Table10 = 2924,
        Osh1Table12 = 2925,
        Osh1Table13 = 2926,
        Osh1Table14 = 2927,
        Osh1Table16 = 58235168,
    }
}
