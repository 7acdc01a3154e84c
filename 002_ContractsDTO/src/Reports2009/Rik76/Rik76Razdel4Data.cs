/*
 * Holds one row of section 4 of the Rik76 report: classes, students, entrants and repeaters, each
 * split into city and village, plus a girls count, with a derived total for each pair. The static
 * Sum adds each stored count over the sequence. The instance Sum reuses the first row's text and
 * row number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009.Rik76;

namespace Contracts.DTO.Reports2009.Rik76
{
    [Serializable]
    public class Rik76Razdel4Data : Rik76TableData, ISummarable<Rik76Razdel4Data>
    {
        public int CityClasses { get; set; }

        public int CityStudents { get; set; }

        public int CityEntered { get; set; }

        public int CityStayAnotherYear { get; set; }

        public int VillageClasses { get; set; }

        public int VillageStudents { get; set; }

        public int VillageEntered { get; set; }

        public int VillageStayAnotherYear { get; set; }

        public int Girls { get; set; }

        /// <summary>
        /// Each Itog property adds its city and village pair on read, so it needs no separate
        /// summing and always matches the stored counts.
        /// </summary>
        public int ClassesItog {
            get
            {
                return CityClasses + VillageClasses;
            }
        }

        public int StudentsItog
        {
            get
            {
                return CityStudents + VillageStudents;
            }
        }

        public int EnteredItog
        {
            get
            {
                return CityEntered + VillageEntered;
            }
        }

        public int StayAnotherYearItog
        {
            get
            {
                return CityStayAnotherYear + VillageStayAnotherYear;
            }
        }

        public static Rik76Razdel4Data Sum(string text, string rowNum, IEnumerable<Rik76Razdel4Data> rows)
        {
            // Each count is a separate Sum pass over rows, so a lazily built sequence is evaluated
            // nine times, and an empty sequence gives all zeros. For example, CityClasses 2 and 3
            // with VillageClasses 1 and 4 give 5 and 5, and ClassesItog 10.
            return new Rik76Razdel4Data
                       {
                           Text = text,
                           RowNum = rowNum,
                           CityClasses = rows.Sum(data => data.CityClasses),
                           CityEntered = rows.Sum(data => data.CityEntered),
                           CityStayAnotherYear = rows.Sum(data => data.CityStayAnotherYear),
                           CityStudents = rows.Sum(data => data.CityStudents),
                           VillageClasses = rows.Sum(data => data.VillageClasses),
                           VillageEntered = rows.Sum(data => data.VillageEntered),
                           VillageStayAnotherYear = rows.Sum(data => data.VillageStayAnotherYear),
                           VillageStudents = rows.Sum(data => data.VillageStudents),
                           Girls = rows.Sum(data => data.Girls),
                       };
        }

        public Rik76Razdel4Data Sum(IEnumerable<Rik76Razdel4Data> x)
        {
            // Throws InvalidOperationException on an empty sequence; the current instance's own
            // values are not used.
            var first =  x.First();
            return Sum(first.Text, first.RowNum, x);
        }
    }
}
