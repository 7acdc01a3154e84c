/*
 * Declares three enums. LeavingPlaceType takes 1771–1786, and LeavingReasonType continues at
 * 1787–1799, so the two int ranges follow each other without overlap. LeavingReasonTypeForOSH is a
 * separate byte scale with gaps.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    //Табл.66
    [Serializable]
    [RussianNames("Место выбытия", "")]
    public enum LeavingPlaceType
    {
        MunicipalOu = 1771,
        CorrectionOu,
        EveningOu,
        PTU,
        SSUZ,
        DifferentCourses,
        SpecialTreatment,
        SPTU,
        Other,
        KraiOu,
        RusOu,
        ForeignOu,
        WorkingNotStudying,
        NotWorkingNotStudying,
        Death,
        Army,
    }

    //Табл.65
    [RussianNames("Причина выбытия", "")]
    public enum LeavingReasonType
    {
        /// <summary>
        /// ChangeLivingPlace is 1787, one past Army (1786), the last place value.
        /// </summary>
        ChangeLivingPlace = 1787,
        LongSick,
        ExcludedBadStudy,
        ChangeOu,
        Married,
        Dead,
        Other,
        NotWorkingNotStudying,
        WorkingNotStudying,
        ExcludedBadBehavior,
        CommitedCrime,
        InArmy,
        // выбыл для получения высшего образования.
        ToInstitute,
    }

    //Справочник SpOtchisl (12.xls)
    //Возм значения 1,2,3,4,5,6,8,10,12,13
    [RussianNames("Тип выбытия по ОШ1")]
    public enum LeavingReasonTypeForOSH : byte
    {
        ToCorrectionOu = 1,
        ToEveningOu,
        ToProfSredneeOu,
        ToProfNachalnoyeOu,
        ToPrNachNotCommonEdu,
        ToDifferentCourses,
        LongSick = 8,
        DueWork=10,
        DueBadStudy=12,
        /// <summary>
        /// OtherReasons has no explicit value and so is 13, one past DueBadStudy.
        /// </summary>
        OtherReasons,
    }
}
