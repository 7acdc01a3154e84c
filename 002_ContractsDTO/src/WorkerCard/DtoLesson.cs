/*
 * Summarises one subject taught: its hours split into federal, regional and school parts, a
 * student count per group, and a total. GroupToDisplay and HoursToDisplay format these for
 * display. HoursLegend gives the matching header for the hours text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoLesson
    {
        private string subject;
        private double hoursSchool;
        private double hoursFederal;
        private double hoursRegional;
        /// <summary>
        /// Starts empty, so GroupToDisplay can enumerate it on a new instance.
        /// </summary>
        private IDictionary<string, Int32> studentsByGroups = new Dictionary<string,int>();
        /// <summary>
        /// Set on its own rather than computed from StudentsByGroups, so it can differ from the sum
        /// of the group counts.
        /// </summary>
        private Int32 totalStudents;

        public IDictionary<string, Int32> StudentsByGroups
        {
            get { return this.studentsByGroups; }
            set { this.studentsByGroups = value; }
        }

        public Int32 TotalStudents
        {
            get { return totalStudents; }
            set { totalStudents = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public String GroupToDisplay
        {
            get 
            {
                StringBuilder retVal = new StringBuilder();

                retVal.Append(String.Format(@"Всего {0} : ", this.TotalStudents));

                // Stays false until the first group is written, so ", " appears only between
                // groups. For example, a total of 25 with groups A:12 and B:13 gives "Всего 25 :
                // A(12), B(13)", listed in the dictionary's enumeration order.
                bool first = false;

                foreach (string grp in StudentsByGroups.Keys)
                {
                    if (first) retVal.Append(@", ");

                    retVal.Append(String.Format("{0}({1})", grp, StudentsByGroups[grp]));

                    first = true;
                }

                return retVal.ToString();
            }
        }

        public double HoursSchool
        {
            get 
			{ 
				return hoursSchool; 
			}
			set 
			{ 
				hoursSchool = value; 
			}
        }

		public double HoursFederal
		{
			get 
			{ 
				return hoursFederal; 
			}
			set 
			{ 
				hoursFederal = value; 
			}
		}

		public double HoursRegional
		{
			get 
			{ 
				return hoursRegional; 
			}
			set 
			{ 
				hoursRegional = value; 
			}
        }

        public static String HoursLegend
        {
            get { return @"Всего часов (фед/рег/шк)"; }
        }

		public String HoursToDisplay
		{
			get 
			{ 
				// The total is the sum of the three parts. The parts follow in
				// federal/regional/school order to match HoursLegend, so 2, 1 and 0.5 give "3.5
				// (2/1/0.5)". The decimal separator follows the current culture.
				return string.Format("{0} ({1}/{2}/{3})", this.HoursFederal + this.HoursRegional + this.HoursSchool, this.HoursFederal, this.HoursRegional, this.HoursSchool); 
			}
		}
    }
}
