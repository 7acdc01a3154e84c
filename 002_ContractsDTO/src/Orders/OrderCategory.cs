/*
 * Static grouping of order types into student, worker and other lists, with a combined list built
 * on demand. The three group properties return the shared arrays themselves.
 */
using System;
using System.Collections.Generic;

using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Orders {
    [Serializable]
    public static class OrderCategory {
        /// <summary>
        /// Each of these three returns the same static array every time, so setting an element
        /// through the indexer would change the list for every caller; Add and Remove throw because
        /// arrays are fixed-size.
        /// </summary>
        public static IList<OrderType> StudentOrders {
            get { return studentOrders; }
        }
        public static IList<OrderType> WorkerOrders {
            get { return workerOrders; }
        }

        public static IList<OrderType> OtherOrders {
            get {
                return otherOrders;
            }
        }

        /// <summary>
        /// Builds a new list on each read, students first, then workers, then others, giving 29 +
        /// 10 + 2 = 41 entries; changing it does not affect the three groups.
        /// </summary>
        public static IList<OrderType> AllOrders {
            get {
                var list = new List<OrderType> ();
                list.AddRange (studentOrders);
                list.AddRange (workerOrders);
                list.AddRange (otherOrders);
                return list;
            }
        }
        /// <summary>
        /// Static field initialisers run before any static member is used, so the properties above
        /// never see these fields unset even though they are declared later.
        /// </summary>
        private static readonly IList<OrderType> studentOrders = new[] {
            OrderType.EnterOldOrder, OrderType.EnterNewOrder, OrderType.AssignClassOrder, OrderType.LeaveOuOrder, 
            OrderType.MoveToParallelClassOrder, OrderType.MoveToOtherClassOrder, OrderType.MoveToNextClassOrder, OrderType.TrialMoveToNextClassOrder,
            OrderType.TrialMoveCancelOrder,
            OrderType.GrantExamBasicSchoolOrder, OrderType.GrantExamFullSchoolOrder, OrderType.BasicSchoolOutOrder, OrderType.FullSchoolOutOrder,
            OrderType.StayAnotherYearOrder, OrderType.ChangeToExternatStudyTypeOrder,
            OrderType.ChangeToIndividualStudyTypeOrder,
            OrderType.ChangeToFamilyStudyTypeOrder, OrderType.ChangeToDefaultStudyTypeOrder,
            OrderType.MoveToNextExternClassOrder, OrderType.GrantExamBasicExternOrder,
            OrderType.BasicSchoolExternOutOrder,
            OrderType.GrantExamFullExternOrder, OrderType.FullSchoolExternOutOrder,
            OrderType.SpravkaBasicSchoolOutOrder, OrderType.SpravkaFullSchoolOutOrder,
            OrderType.StudentBonusOrder, OrderType.ExcludeOrder, OrderType.NameChangeOrder,
            OrderType.ArbitraryStudentOrder
        };

        private static readonly IList<OrderType> workerOrders = new[] {
            OrderType.JobGrantedOrder, OrderType.JobCancelledOrder, OrderType.JobSwitchOrder, OrderType.VacationOrder, OrderType.WorkerBonusOrder,
            OrderType.BusinessTripOrder,
            OrderType.AttestationFinishedOrder, OrderType.ArbitraryWorkerOrder,
			OrderType.DirectorGrantedOrder, OrderType.DirectorCancelledOrder
        };

        private static readonly IList<OrderType> otherOrders = new[] {
            OrderType.OrderCancelOrder, OrderType.ArbitraryOrder
        };
    }
}
