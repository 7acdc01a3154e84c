/*
 * Report row of student and girl counts for city and village organisations and a count for classes
 * 10 to 12, keyed by NumberOfRow, QuantYears and BirthYear.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports.Rik76
{
    [Serializable]
    public class Rik76Info6
    {
        public string QuantYears { get; set; }
        public string BirthYear { get; set; }

        public string NumberOfRow { get; set; }

        public int QuantCityStudents { get; set; }
        public int QuantCityGirls { get; set; }
        public int QuantVillageStudents { get; set; }
        public int QuantVillageGirls { get; set; }
        public int Quant10_12Classes { get; set; }


        /// <summary>
        /// Sum adds the list's counts onto the current ones without resetting them, so a fresh row
        /// is needed for a plain total. The three key fields are neither checked nor changed, and
        /// an empty list leaves the row as it was.
        /// </summary>
        public void Sum(IList<Rik76Info6> list)
        {
            foreach (Rik76Info6 rik76Info6 in list)
            {
                QuantCityStudents += rik76Info6.QuantCityStudents;
                QuantCityGirls += rik76Info6.QuantCityGirls;
                QuantVillageStudents += rik76Info6.QuantVillageStudents;
                QuantVillageGirls += rik76Info6.QuantVillageGirls;
                Quant10_12Classes += rik76Info6.Quant10_12Classes;
            }
        }

        public static Rik76Info6 operator +(Rik76Info6 first, Rik76Info6 second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // All three keys must match by string value, or ArgumentException is thrown. For
            // example, 10 and 12 city students give 22 in a new row, while the keys are copied
            // from the first operand.
            if (first.NumberOfRow != second.NumberOfRow ||
                first.QuantYears != second.QuantYears ||
                first.BirthYear != second.BirthYear)
            {
                throw new ArgumentException("Сложение разных Rik76Info6");
            }
            return new Rik76Info6
                {
                    NumberOfRow = first.NumberOfRow,
                    QuantYears = first.QuantYears,
                    BirthYear = first.BirthYear,
                    Quant10_12Classes = first.Quant10_12Classes + second.Quant10_12Classes,
                    QuantCityGirls = first.QuantCityGirls + second.QuantCityGirls,
                    QuantCityStudents = first.QuantCityStudents + second.QuantCityStudents,
                    QuantVillageGirls = first.QuantVillageGirls + second.QuantVillageGirls,
                    QuantVillageStudents = first.QuantVillageStudents + second.QuantVillageStudents
                };
        }
    }
}
