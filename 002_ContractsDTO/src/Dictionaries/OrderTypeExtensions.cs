/*
 * Maps order types to rules and access rights: whether an order can be cancelled, which category
 * it falls in, and which privilege is needed to publish, edit or cancel it. Category membership
 * comes from the collections in OrderCategory. Both GetCancelPrivilege and the OrderCancelOrder
 * branch of GetPublishPrivilege build on those category checks. The privilege lookups use explicit
 * switches and throw ArgumentOutOfRangeException for any order type without a case, so a new
 * OrderType member must be added to each switch to avoid that exception.
 */
using System;
using Contracts.Attributes;
using Contracts.DTO.Orders;

namespace Contracts.DTO.Dictionaries
{
    [System.Serializable]
    public static class OrderTypeExtensions
    {
        /// <summary>
        /// Works as a whitelist: only the listed types return true. Everything else returns false,
        /// including EnterOldOrder, LeaveOuOrder, the school-out and Spravka orders, ExcludeOrder
        /// and OrderCancelOrder itself. A new order type is therefore not cancellable until it is
        /// added here.
        /// </summary>
        public static bool IsCancelable(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.EnterNewOrder:
                case OrderType.AssignClassOrder:
                case OrderType.MoveToParallelClassOrder:
                case OrderType.MoveToNextClassOrder:
                case OrderType.TrialMoveToNextClassOrder:
                case OrderType.TrialMoveCancelOrder:
                case OrderType.GrantExamBasicSchoolOrder:
                case OrderType.GrantExamFullSchoolOrder:
                case OrderType.StayAnotherYearOrder:
                case OrderType.ChangeToExternatStudyTypeOrder:
                case OrderType.ChangeToIndividualStudyTypeOrder:
                case OrderType.ChangeToFamilyStudyTypeOrder:
                case OrderType.ChangeToDefaultStudyTypeOrder:
                case OrderType.MoveToNextExternClassOrder:
                case OrderType.GrantExamBasicExternOrder:
                case OrderType.GrantExamFullExternOrder:
                case OrderType.StudentBonusOrder:
                case OrderType.NameChangeOrder:
                case OrderType.JobGrantedOrder:
                case OrderType.JobCancelledOrder:
                case OrderType.JobSwitchOrder:
                case OrderType.VacationOrder:
                case OrderType.WorkerBonusOrder:
                case OrderType.BusinessTripOrder:
                case OrderType.AttestationFinishedOrder:
                case OrderType.MoveToOtherClassOrder:
                case OrderType.DirectorGrantedOrder:
                case OrderType.DirectorCancelledOrder:
                case OrderType.ArbitraryOrder:
                case OrderType.ArbitraryStudentOrder:
                case OrderType.ArbitraryWorkerOrder:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Membership in OrderCategory.StudentOrders decides the answer, so changes to that
        /// collection change the result here and in the privilege lookups below.
        /// </summary>
        public static bool IsStudentOrder(this OrderType orderType)
        {
            return OrderCategory.StudentOrders.Contains(orderType);
        }

        /// <summary>
        /// Same membership test, against OrderCategory.WorkerOrders.
        /// </summary>
        public static bool IsWorkerOrder(this OrderType orderType)
        {
            return OrderCategory.WorkerOrders.Contains(orderType);
        }

        /// <summary>
        /// Same test against OrderCategory.OtherOrders; GetCancelPrivilege uses it as its last
        /// category before throwing.
        /// </summary>
        public static bool IsOtherOrder(this OrderType orderType)
        {
            return OrderCategory.OtherOrders.Contains(orderType);
        }

        /// <summary>
        /// Returns the privilege needed to create an order of the given type. Most types have their
        /// own privilege, but some share one: MoveToNextExternClassOrder uses
        /// CreateOrderMoveToNextClass, and MoveToOtherClassOrder uses
        /// CreateOrderMoveToParallelClass. ExcludeOrder maps to NullPrivilege rather than throwing.
        /// </summary>
        public static Privilege GetPublishPrivilege(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.EnterOldOrder:
                    return Privilege.CreateOrderEnterOld;
                case OrderType.EnterNewOrder:
                    return Privilege.CreateOrderEnterNew;
                case OrderType.AssignClassOrder:
                    return Privilege.CreateOrderAssignClass;
                case OrderType.LeaveOuOrder:
                    return Privilege.CreateOrderLeaveOu;
                case OrderType.MoveToParallelClassOrder:
                    return Privilege.CreateOrderMoveToParallelClass;
                case OrderType.MoveToNextClassOrder:
                    return Privilege.CreateOrderMoveToNextClass;
                case OrderType.TrialMoveToNextClassOrder:
                    return Privilege.CreateOrderTrialMoveToNextClass;
                case OrderType.TrialMoveCancelOrder:
                    return Privilege.CreateOrderTrialMoveCancel;
                case OrderType.GrantExamBasicSchoolOrder:
                    return Privilege.CreateOrderGrantExamBasicSchool;
                case OrderType.GrantExamFullSchoolOrder:
                    return Privilege.CreateOrderGrantExamFullSchool;
                case OrderType.BasicSchoolOutOrder:
                    return Privilege.CreateOrderBasicSchoolOut;
                case OrderType.FullSchoolOutOrder:
                    return Privilege.CreateOrderFullSchoolOut;
                case OrderType.StayAnotherYearOrder:
                    return Privilege.CreateOrderStayAnotherYear;
                case OrderType.ChangeToExternatStudyTypeOrder:
                    return Privilege.CreateOrderChangeToExtern;
                case OrderType.ChangeToIndividualStudyTypeOrder:
                    return Privilege.CreateOrderChangeToIndividual;
                case OrderType.ChangeToFamilyStudyTypeOrder:
                    return Privilege.CreateOrderChangeToFamily;
                case OrderType.ChangeToDefaultStudyTypeOrder:
                    return Privilege.CreateOrderChangeToDefault;
                case OrderType.MoveToNextExternClassOrder:
                    return Privilege.CreateOrderMoveToNextClass;
                case OrderType.GrantExamBasicExternOrder:
                    return Privilege.CreateOrderGrantExamBasicExtern;
                case OrderType.BasicSchoolExternOutOrder:
                    return Privilege.CreateOrderBasicSchoolExternOut;
                case OrderType.GrantExamFullExternOrder:
                    return Privilege.CreateOrderGrantExamFullExtern;
                case OrderType.FullSchoolExternOutOrder:
                    return Privilege.CreateOrderFullSchoolExternOut;
                case OrderType.SpravkaBasicSchoolOutOrder:
                    return Privilege.CreateOrderSpravkaBasicSchoolOut;
                case OrderType.SpravkaFullSchoolOutOrder:
                    return Privilege.CreateOrderSpravkaFullSchoolOut;
                case OrderType.StudentBonusOrder:
                    return Privilege.CreateOrderStudentBonus;
                case OrderType.NameChangeOrder:
                    return Privilege.CreateOrderNameChange;
                case OrderType.JobGrantedOrder:
                    return Privilege.CreateOrderJobGranted;
                case OrderType.JobCancelledOrder:
                    return Privilege.CreateOrderJobCancel;
                case OrderType.JobSwitchOrder:
                    return Privilege.CreateOrderJobSwitch;
                case OrderType.VacationOrder:
                    return Privilege.CreateOrderVacation;
                case OrderType.WorkerBonusOrder:
                    return Privilege.CreateOrderWorkerBonus;
                case OrderType.BusinessTripOrder:
                    return Privilege.CreateOrderBussinessTrip;
                case OrderType.AttestationFinishedOrder:
                    return Privilege.CreateOrderAttestationFinished;
                case OrderType.OrderCancelOrder:
                    // In this branch orderType is always OrderCancelOrder. The result therefore
                    // depends only on which OrderCategory collection lists that value: student
                    // first, then worker, otherwise CancelOrderCustom without consulting
                    // OtherOrders.
                    if (orderType.IsStudentOrder())
                        return Privilege.CancelOrderStudent;
                    if (orderType.IsWorkerOrder())
                        return Privilege.CancelOrderWorker;
                    return Privilege.CancelOrderCustom;
                case OrderType.ArbitraryOrder:
                    return Privilege.CreateOrderArbitary;
                case OrderType.ArbitraryStudentOrder:
                    return Privilege.CreateOrderArbitaryStudent;
                case OrderType.ArbitraryWorkerOrder:
                    return Privilege.CreateOrderArbitaryWorker;
                case OrderType.MoveToOtherClassOrder:
                    return Privilege.CreateOrderMoveToParallelClass;
                case OrderType.ExcludeOrder:
                    return Privilege.NullPrivilege;
                case OrderType.DirectorGrantedOrder:
                    return Privilege.CreateOrderDirectorGranted;
                case OrderType.DirectorCancelledOrder:
                    return Privilege.CreateOrderDirectorCancelled;
            }
            // Reached only by a value that matches no case above, such as an OrderType member not
            // listed in the switch or an integer cast to OrderType outside its defined members.
            throw new ArgumentOutOfRangeException("orderType");
        }

        /// <summary>
        /// Returns the privilege needed to edit an order. Only EnterOldOrder and LeaveOuOrder have
        /// dedicated edit privileges, and the three arbitrary order types share EditOrderCustom.
        /// The long list of other types yields NullPrivilege, and any type not listed at all
        /// throws.
        /// </summary>
        public static Privilege GetEditPrivilege(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.EnterOldOrder:
                    return Privilege.EditOrderEnterOld;
                case OrderType.LeaveOuOrder:
                    return Privilege.EditOrderLeaveOu;
                //пока для остальных приказов нет редактирования
                case OrderType.EnterNewOrder:
                case OrderType.AssignClassOrder:
                case OrderType.MoveToParallelClassOrder:
                case OrderType.MoveToNextClassOrder:
                case OrderType.TrialMoveToNextClassOrder:
                case OrderType.TrialMoveCancelOrder:
                case OrderType.GrantExamBasicSchoolOrder:
                case OrderType.GrantExamFullSchoolOrder:
                case OrderType.BasicSchoolOutOrder:
                case OrderType.FullSchoolOutOrder:
                case OrderType.StayAnotherYearOrder:
                case OrderType.ChangeToExternatStudyTypeOrder:
                case OrderType.ChangeToIndividualStudyTypeOrder:
                case OrderType.ChangeToFamilyStudyTypeOrder:
                case OrderType.ChangeToDefaultStudyTypeOrder:
                case OrderType.MoveToNextExternClassOrder:
                case OrderType.GrantExamBasicExternOrder:
                case OrderType.BasicSchoolExternOutOrder:
                case OrderType.GrantExamFullExternOrder:
                case OrderType.FullSchoolExternOutOrder:
                case OrderType.SpravkaBasicSchoolOutOrder:
                case OrderType.SpravkaFullSchoolOutOrder:
                case OrderType.StudentBonusOrder:
                case OrderType.ExcludeOrder:
                case OrderType.NameChangeOrder:
                case OrderType.JobGrantedOrder:
                case OrderType.JobCancelledOrder:
                case OrderType.JobSwitchOrder:
                case OrderType.VacationOrder:
                case OrderType.WorkerBonusOrder:
                case OrderType.BusinessTripOrder:
                case OrderType.AttestationFinishedOrder:
                case OrderType.MoveToOtherClassOrder:
                case OrderType.DirectorGrantedOrder:
                case OrderType.DirectorCancelledOrder:
                case OrderType.OrderCancelOrder:
                    // NullPrivilege is a normal return value here, not an error, so callers get it
                    // as the answer for these types instead of an exception.
                    return Privilege.NullPrivilege;
                case OrderType.ArbitraryOrder:
                case OrderType.ArbitraryStudentOrder:
                case OrderType.ArbitraryWorkerOrder:
                    // These three are the only types that share a single edit privilege.
                    return Privilege.EditOrderCustom;
            }
            throw new ArgumentOutOfRangeException("orderType");
        }

        /// <summary>
        /// Checks the categories in a fixed order, student then worker then other, and returns at
        /// the first match, so a type listed in both StudentOrders and WorkerOrders gets
        /// CancelOrderStudent. A type in none of the three collections throws
        /// ArgumentOutOfRangeException. This method does not consult IsCancelable.
        /// </summary>
        public static Privilege GetCancelPrivilege(this OrderType orderType)
        {
            if (orderType.IsStudentOrder())
                return Privilege.CancelOrderStudent;
            if (orderType.IsWorkerOrder())
                return Privilege.CancelOrderWorker;
            if (orderType.IsOtherOrder())
                return Privilege.CancelOrderCustom;

            throw new ArgumentOutOfRangeException("orderType");
        }
    }
}
