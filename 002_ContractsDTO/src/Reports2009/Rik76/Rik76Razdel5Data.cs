/*
 * Holds one row of section 5 of the Rik76 report. It has city and village counts of students and
 * girls, a high-class count, a years value and a birth year, plus derived totals of students and
 * girls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009.Rik76;
namespace Contracts.DTO.Reports2009.Rik76
{
    [Serializable]
    public class Rik76Razdel5Data : Rik76TableData, ISummarable<Rik76Razdel5Data>
    {
        public int Years { get; set; }
        public int CityStudents { get; set; }
        public int CityGirls { get; set; }
        public int VillageStudents { get; set; }
        public int VillageGirls { get; set; }
        public int HighClassesCount { get; set; }
        public string BirthYear { get; set; }

        /// <summary>
        /// Both totals are computed on read from the city and village values; for example, 10 city
        /// and 7 village students give 17.
        /// </summary>
        public int StudentsItog
        {
            get
            {
                return CityStudents + VillageStudents;
            }
        }

        public int GirlsItog
        {
            get
            {
                return CityGirls + VillageGirls;
            }
        }

        public static Rik76Razdel5Data Sum(string text, string rowNum, IEnumerable<Rik76Razdel5Data> list)
        {
            // The result takes text and rowNum from the arguments and holds the sums of the five
            // counts listed here. An empty list gives zeros.
            return new Rik76Razdel5Data
                       {
                           CityGirls = list.Sum(data => data.CityGirls),
                           CityStudents = list.Sum(data => data.CityStudents),
                           HighClassesCount = list.Sum(data => data.HighClassesCount),
                           VillageGirls = list.Sum(data => data.VillageGirls),
                           VillageStudents = list.Sum(data => data.VillageStudents),
                           Text = text,
                           RowNum = rowNum,
                       };
        }

        public Rik76Razdel5Data Sum(IEnumerable<Rik76Razdel5Data> x)
        {
            // Uses the first row's text and number, so empty input throws from First.
            var first = x.First();
            return Sum(first.Text, first.RowNum, x);
        }
    }
}
