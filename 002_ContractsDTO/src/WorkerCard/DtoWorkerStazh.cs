/*
 * Length-of-service record: a type label plus years, months and days counted up to StazhDate.
 * StazhOnDate recounts these values for another date from the start date they imply, and IsEmpty
 * marks a record that has no date.
 */
using System;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoWorkerStazh : DtoIdentified
    {
        /// <summary>
        /// Sets Id to -1; the other constructors leave Id unset.
        /// </summary>
        public DtoWorkerStazh()
        {
            Id = -1;
        }

    	public DtoWorkerStazh(string stazhType, int stazhYears, int stazhMonths, int stazhDays, DateTime? stazhDate)
    	{
    		this.stazhType = stazhType;
    		this.stazhYears = stazhYears;
    		this.stazhMonths = stazhMonths;
    		this.stazhDays = stazhDays;
    		this.stazhDate = stazhDate;
    	}

    	public string StazhType
        {
            get { return stazhType; }
            set { stazhType = value; }
        }

        public int StazhYears
        {
            get { return stazhYears; }
            set { stazhYears = value; }
        }

        public int StazhMonths
        {
            get { return stazhMonths; }
            set { stazhMonths = value; }
        }

        public int StazhDays
        {
            get { return stazhDays; }
            set { stazhDays = value; }
        }

        public DateTime? StazhDate
        {
            get { return stazhDate; }
            set { stazhDate = value; }
        }

        private string stazhType;
        private int stazhYears;
        private int stazhMonths;
        private int stazhDays;
        private DateTime? stazhDate;

        /// <summary>
        /// Only the date decides emptiness, so non-zero counts without a date still count as empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return !StazhDate.HasValue; }
        }

        public DtoWorkerStazh(string stazhType) 
            : this(stazhType, 0, 0, 0, null)
        {
        }

        /// <summary>
        /// Works back to a start date by subtracting days, then months, then years from StazhDate,
        /// then counts whole years, months and days from that start up to date. For example,
        /// StazhDate 2020-03-15 with 2 years, 1 month and 5 days gives a start of 2018-02-10; for
        /// date 2021-05-20 the loops yield 3 years, 3 months and 10 days, and StazhDate becomes
        /// 2021-05-20.
        /// </summary>
        public DtoWorkerStazh StazhOnDate(DateTime date)
        {
            var result = new DtoWorkerStazh();
            result = this;
            if (IsEmpty)
            {
                result.StazhYears = 0;
                result.StazhMonths = 0;
                result.StazhDays = 0;
                return result;
            }
            var startDate = StazhDate.Value.AddDays(-StazhDays).AddMonths(-StazhMonths).AddYears(-StazhYears);
            // When date is on or before the start date, the counts and the date are returned
            // unchanged.
            if (startDate < date)
            {
                // Each loop finds the first step that passes date, takes one step fewer, and moves
                // startDate forward by that amount for the next loop.
                for (int i = 1; i < 2000; i++)
                {
                    if (startDate.AddYears(i) > date)
                    {
                        result.StazhYears = i - 1;
                        startDate = startDate.AddYears(i - 1);
                        break;
                    }
                }

                for (int i = 1; i <= 12; i++)
                {
                    if (startDate.AddMonths(i) > date)
                    {
                        result.StazhMonths = i - 1;
                        startDate = startDate.AddMonths(i - 1);
                        break;
                    }
                }

                for (int i = 1; i <= 31; i++)
                {
                    if (startDate.AddDays(i) > date)
                    {
                        result.StazhDays = i - 1;
                        break;
                    }
                }
                result.StazhDate = date;
            }
            return result;
        }
    }
}
