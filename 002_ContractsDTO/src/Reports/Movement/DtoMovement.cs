/*
 * One row of a movement table: a reason and a place plus int pupil counts for each class from 1 to
 * 12 and for the bands 1-4, 5-9, 10-12 and 1-12. Every count is a plain stored field behind a
 * property. The band totals are separate fields that the filling code must set, so changing one
 * class count does not update them.
 */
using System;

namespace Contracts.DTO.Reports.Movement
{
	[Serializable]
	public class DtoMovement
	{
		#region Properties
        /// <summary>
        /// Reason and Place are free text with no checks, and either may stay null.
        /// </summary>
        private string reason;
        public string Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        private string place;
        public string Place
        {
            get { return place; }
            set { place = value; }
        }

        /// <summary>
        /// These counts are int, unlike the long counts in DtoMovementTable3, so totals must stay
        /// within int range.
        /// </summary>
        private int studentCountClass1;		
        public int StudentCountClass1
        {
            get { return studentCountClass1; }
            set { studentCountClass1 = value; }
        }

        private int studentCountClass2;
        public int StudentCountClass2
        {
            get { return studentCountClass2; }
            set { studentCountClass2 = value; }
        }

        private int studentCountClass3;
        public int StudentCountClass3
        {
            get { return studentCountClass3; }
            set { studentCountClass3 = value; }
        }

        private int studentCountClass4;
        public int StudentCountClass4
        {
            get { return studentCountClass4; }
            set { studentCountClass4 = value; }
        }

        /// <summary>
        /// A stored band total for classes 1 to 4. Class counts 3, 2, 0 and 1 show 6 here only if
        /// the caller stores 6.
        /// </summary>
        private int studentCountClass1_4;
        public int StudentCountClass1_4
        {
            get { return studentCountClass1_4; }
            set { studentCountClass1_4 = value; }
        }

        private int studentCountClass5;
        public int StudentCountClass5
        {
            get { return studentCountClass5; }
            set { studentCountClass5 = value; }
        }


        private int studentCountClass6;
        public int StudentCountClass6
        {
            get { return studentCountClass6; }
            set { studentCountClass6 = value; }
        }


        private int studentCountClass7;
        public int StudentCountClass7
        {
            get { return studentCountClass7; }
            set { studentCountClass7 = value; }
        }

        private int studentCountClass8;
        public int StudentCountClass8
        {
            get { return studentCountClass8; }
            set { studentCountClass8 = value; }
        }

        private int studentCountClass9;
        public int StudentCountClass9
        {
            get { return studentCountClass9; }
            set { studentCountClass9 = value; }
        }

        /// <summary>
        /// A stored band total for classes 5 to 9, kept apart from the per-class fields above.
        /// </summary>
        private int studentCountClass5_9;
        public int StudentCountClass5_9
        {
            get { return studentCountClass5_9; }
            set { studentCountClass5_9 = value; }
        }
        private int studentCountClass10;
        public int StudentCountClass10
        {
            get { return studentCountClass10; }
            set { studentCountClass10 = value; }
        }

        private int studentCountClass11;
        public int StudentCountClass11
        {
            get { return studentCountClass11; }
            set { studentCountClass11 = value; }
        }

        private int studentCountClass12;
        public int StudentCountClass12
        {
            get { return studentCountClass12; }
            set { studentCountClass12 = value; }
        }

        /// <summary>
        /// A stored band total for classes 10 to 12.
        /// </summary>
        private int studentCountClass10_12;
        public int StudentCountClass10_12
        {
            get { return studentCountClass10_12; }
            set { studentCountClass10_12 = value; }
        }
      

        /// <summary>
        /// A stored total for classes 1 to 12, also not summed from the bands.
        /// </summary>
        private int studentCountClass1_12;
        public int StudentCountClass1_12
        {
            get { return studentCountClass1_12; }
            set { studentCountClass1_12 = value; }
        }
		#endregion

	}
}
