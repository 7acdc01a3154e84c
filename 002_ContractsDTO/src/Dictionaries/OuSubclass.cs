/*
 * Codes institution subclasses as short values whose hundreds part marks the group. For example,
 * 101–106 form group 1 and 201–204 form group 2. Dividing a value by 100 gives its group, so 1603
 * / 100 = 16. Groups do not follow declaration order: 1700 is declared before 1001.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Подвид ОУ", "")]
    public enum OuSubclass : short
    {
        // 1) ПОДВИД ОБЩЕОБРАЗОВАТЕЛЬНЫХ УЧРЕЖДЕНИЙ
        CommonFull = 101,
        CommonFullWithDeeperStudying = 102,
        CommonGymnasium = 103,
        CommonLyceum = 104,
        CommonBeginnerSchool = 105,
        CommonBasicSchool = 106,

        // 2) ПОДВИД ВЕЧЕРНИХ (СМЕННЫХ) ОБЩЕОБРАЗОВАТЕЛЬНЫХ УЧРЕЖДЕНИЙ
        EveningCommonSchool = 201,
        EveningOpenSchool = 202,
        EveningEducationCentre = 203,
        EveningCriminalSchool = 204,


        // 3) ПОДВИД ОБЩЕОБРАЗОВАТЕЛЬНЫХ ШКОЛ-ИНТЕРНАТОВ
        InternatBeginnerSchool = 301,
        InternatBasicSchool = 302,
        InternatFullSchool = 303,
        InternatGymnasium = 304,
        InternatLyceum = 305,


        // 4) ПОДВИД КАДЕТСКИХ УЧРЕЖДЕНИЙ
        CadetCommonSchool = 401,
        CadetInternat = 402,

        // 5) ПОДВИД ЛЕТНИХ ОЗДОРОВИТЕЛЬНЫХ
        SummerInternat = 501,

        /// <summary>
        /// Three groups share one run here: 601–603, 701–702 and 801–803. Only the hundreds digit
        /// tells them apart.
        /// </summary>
        ProfBeginnerSchool = 601,
        ProfBeginnerLiceum = 602,
        ProfBeginnerCombinat = 603,
        ProfMiddleSchool = 701,
        ProfMiddleCollege = 702,
        ProfHigherUnivercity = 801,
        ProfHigherAcademy = 802,
        ProfHigherInstitution = 803,

        /// <summary>
        /// 901–909 form group 9, with two-digit suffixes 01 to 09.
        /// </summary>
        Correction01 = 901,
        Correction02 = 902,
        Correction03 = 903,
        Correction04 = 904,
        Correction05 = 905,
        Correction06 = 906,
        Correction07 = 907,
        Correction08 = 908,
        Correction09 = 909,

        /// <summary>
        /// 1700 forms group 17 on its own and is declared ahead of groups 10 to 16.
        /// </summary>
        DeviantSchool = 1700,

        // ПОДВИД ДЕТСКИХ ДОМОВ
        OrphanCorrectionSchoolType1 = 1001,
        OrphanCorrectionSchoolType2 = 1002,
        OrphanCorrectionSchoolType3 = 1003,
        OrphanCorrectionSchoolType4 = 1004,
        OrphanCorrectionSchoolType5 = 1005,
        OrphanCorrectionSchoolType6 = 1006,
        OrphanCorrectionSchoolType7 = 1007,
        OrphanCorrectionSchoolType8 = 1008,
        OrphanChildrenHome = 1009,
        OrphanChildrenHomeSchool = 1010,
        OrphanInternat = 1011,
        OrphanCorrectionChildrenHome = 1012,
        

        // ПОДВИД ДЕТСКИХ САДОВ
        YoungKinderGarten = 1101,
        YoungCorrectionKinderGarten = 1102,
        YoungGymnasium = 1103,

        SocialHelp01 = 1201,
        SocialHelp02 = 1202,
        SocialHelp03 = 1203,
        SocialHelp04 = 1204,
        SocialHelp05 = 1205,


        /// <summary>
        /// Only this group starts at 00; 1300 still belongs to group 13 together with 1301–1307.
        /// </summary>
        CorrectionInternat00 = 1300,
        CorrectionInternat01 = 1301,
        CorrectionInternat02 = 1302,
        CorrectionInternat03 = 1303,
        CorrectionInternat04 = 1304,
        CorrectionInternat05 = 1305,
        CorrectionInternat06 = 1306,
        CorrectionInternat07 = 1307,


        // ПОДВИД ОУ САНАТОРНО-ЛЕСНОГО ТИПА
        SanatornoForestBeginSchool = 1401,
        SanatornoForestBasicSchool = 1402,
        SanatornoForestFullSchool = 1403,
        SanatornoForestInternatBeginSchool = 1501,
        SanatornoForestInternatBasicSchool = 1502,
        SanatornoForestInternatFullSchool = 1503,


        // ПОДВИД САНАТОРНЫХ ШКОЛ-ИНТЕРНАТОВ
        SanatornoInternatWithoutParentSchool = 1601,
        SanatornoInternatForLongTimeIllChildrenSchool = 1602,
        SanatornoInternatForSkoliosChildrenSchool = 1603,
        /// <summary>
        /// The trailing comma after the last member is allowed and adds no value.
        /// </summary>
        SanatornoInternatForBrainIllChildrenSchool = 1604,
    }
}
