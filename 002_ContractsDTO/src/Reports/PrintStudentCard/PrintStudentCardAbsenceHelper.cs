/*
 * Per-year row for a student card that carries either absence counts or an order text, depending
 * on which constructor built it.
 */
using System;

namespace Contracts.DTO.Reports.PrintStudentCard
{
    [Serializable]
    public class PrintStudentCardAbsenceHelper
    {
        public int YearNumber { get; set; }

        public int AbsenceSickness { get; set; }

        public int AbsenceWithoutReason { get; set; }

        public int AbsenceWithReason { get; set; }

        public string OrderOur { get; set; }


        /// <summary>
        /// Builds an absence row; OrderOur stays null.
        /// </summary>
        public PrintStudentCardAbsenceHelper(int yearNumber, int absenceSickness, int absenceWithoutReason, int absenceWithReason)
        {
            YearNumber = yearNumber;
            AbsenceSickness = absenceSickness;
            AbsenceWithoutReason = absenceWithoutReason;
            AbsenceWithReason = absenceWithReason;
        }

        /// <summary>
        /// Builds an order row; the three absence counts stay 0.
        /// </summary>
        public PrintStudentCardAbsenceHelper(int yearNumber, string orderOur)
        {
            YearNumber = yearNumber;
            OrderOur = orderOur;
        }

        public PrintStudentCardAbsenceHelper()
        {
        }

    }
}
