/*
 * Order kinds as explicit short values, laid out in the ranges 1–29, 101–111, 666 and 777–779,
 * with 5, 6 and 107 unused. Because every value is explicit, declaration order carries no meaning.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип приказа", "")]
    public enum OrderType : short
    {
        EnterOldOrder = 1,
        EnterNewOrder = 2,
        AssignClassOrder = 3,
        LeaveOuOrder = 4,
        MoveToParallelClassOrder = 7,
        MoveToNextClassOrder = 8,
        TrialMoveToNextClassOrder = 9,
        TrialMoveCancelOrder = 10,
        GrantExamBasicSchoolOrder = 11,
        GrantExamFullSchoolOrder = 12,
        BasicSchoolOutOrder = 13,
        FullSchoolOutOrder = 14,
        StayAnotherYearOrder = 15,
        ChangeToExternatStudyTypeOrder = 16,
        ChangeToIndividualStudyTypeOrder = 17,
        ChangeToFamilyStudyTypeOrder = 18,
        ChangeToDefaultStudyTypeOrder = 19,
        MoveToNextExternClassOrder = 20,
        GrantExamBasicExternOrder = 21,
        BasicSchoolExternOutOrder = 22,
        GrantExamFullExternOrder = 23,
        FullSchoolExternOutOrder = 24,
        SpravkaBasicSchoolOutOrder = 25,
        SpravkaFullSchoolOutOrder = 26,
        StudentBonusOrder = 27,
        ExcludeOrder = 28,
        NameChangeOrder = 29,        
        JobGrantedOrder = 101,
        JobCancelledOrder = 102,
        JobSwitchOrder = 103,
        VacationOrder = 104,
        WorkerBonusOrder = 105,
        BusinessTripOrder = 106,
        AttestationFinishedOrder = 108,        
        OrderCancelOrder = 666,
        ArbitraryOrder = 777,
        ArbitraryStudentOrder = 778,
        ArbitraryWorkerOrder = 779,
        /// <summary>
        /// These three are declared last but hold 109–111, so the next free value in the 101 range
        /// is 112, with 107 also still free.
        /// </summary>
        MoveToOtherClassOrder=109,
        DirectorGrantedOrder=110,
        DirectorCancelledOrder=111,
    }
}
