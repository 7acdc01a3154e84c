/*
 * One row of the third movement table: a class label with pupil counts at the start and end of a
 * period, counts in, out and excluded, and a text marker for summary rows. Each property only
 * wraps its backing field, with no checks.
 */
using System;

namespace Contracts.DTO.Reports.Movement
{
	[Serializable]
	public class DtoMovementTable3
	{
		#region Properties

        private string classNumber;
        public string ClassNumber
        {
            get { return classNumber; }
            set { classNumber = value; }
        }

        /// <summary>
        /// Nothing here ties StudentCountEndPeriod to the begin count plus StudentIn minus
        /// StudentOut and StudentExclude. A caller that needs that balance must compute it.
        /// </summary>
        private long studentCountBeginPeriod;
        public long StudentCountBeginPeriod
        {
            get { return studentCountBeginPeriod; }
            set { studentCountBeginPeriod = value; }
        }

        private long studentCountEndPeriod;
        public long StudentCountEndPeriod
        {
            get { return studentCountEndPeriod; }
            set { studentCountEndPeriod = value; }
        }

        private long studentOut;
        public long StudentOut
        {
            get { return studentOut; }
            set { studentOut = value; }
        }

        private long studentIn;
        public long StudentIn
        {
            get { return studentIn; }
            set { studentIn = value; }
        }

        private long studentExclude;
        public long StudentExclude
        {
            get { return studentExclude; }
            set { studentExclude = value; }
        }

        /// <summary>
        /// Kept as a string rather than a bool, so callers test it by its text.
        /// </summary>
        private string isSummRow; //Отдел.строка итоги х-ка контингента
        public string IsSummRow
        {
            get { return isSummRow; }
            set { isSummRow = value; }
        }
		#endregion

	}
}
