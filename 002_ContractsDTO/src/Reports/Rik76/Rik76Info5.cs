/*
 * Report row of class and student counts for city and village organisations, plus a Sex total. A
 * row can be accumulated from an array or added to a matching row.
 */
using System;

namespace Contracts.DTO.Reports.Rik76
{
    [Serializable]
    public class Rik76Info5
    {
        public string NameOfRow { get; set; }
        public string NumberOfRow { get; set; }
        public int QuntityClassesCityOu { get; set; }
        public int QuntityClassesVillageOu { get; set; }
        public int QuntityStudentsCityOu { get; set; }
        public int QuntityStudentsVillageOu { get; set; }
        
        public int QuantitySecondStudentsCityOu { get; set; }
        public int QuntitySecondStudentsVillageOu { get; set; }

        public int Sex { get; set; }

        /// <summary>
        /// Sum adds each element's counts onto the current values without resetting them first,
        /// unlike the list total on Rik76Info, so call it on a fresh row to get only the array
        /// total. Row number and name are neither checked nor changed, and a null element throws.
        /// </summary>
        public void Sum(Rik76Info5[] rik76Info5S)
        {
            foreach (Rik76Info5 parameter in rik76Info5S)
            {
                QuantitySecondStudentsCityOu += parameter.QuantitySecondStudentsCityOu;
                QuntityStudentsCityOu += parameter.QuntityStudentsCityOu;
                QuntityClassesCityOu += parameter.QuntityClassesCityOu;
                QuntitySecondStudentsVillageOu += parameter.QuntitySecondStudentsVillageOu;
                QuntityStudentsVillageOu += parameter.QuntityStudentsVillageOu;
                QuntityClassesVillageOu += parameter.QuntityClassesVillageOu;
                // Sex is summed like the other counts, so 1 and 1 give 2.
                Sex += parameter.Sex;
            }
        }

        public static Rik76Info5 operator +(Rik76Info5 first, Rik76Info5 second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // Only NumberOfRow and NameOfRow must match. For example, rows with 3 and 4 city
            // classes give a new row with 7, and both operands stay unchanged.
            if (first.NumberOfRow != second.NumberOfRow ||
                first.NameOfRow != second.NameOfRow)
            {
                throw new ArgumentException("Сложение разных Rik76Info5");
            }
            return new Rik76Info5
                {
                    NumberOfRow = first.NumberOfRow,
                    NameOfRow = first.NameOfRow,
                    QuantitySecondStudentsCityOu = first.QuantitySecondStudentsCityOu + second.QuantitySecondStudentsCityOu,
                    QuntityClassesCityOu = first.QuntityClassesCityOu + second.QuntityClassesCityOu,
                    QuntityClassesVillageOu = first.QuntityClassesVillageOu + second.QuntityClassesVillageOu,
                    QuntitySecondStudentsVillageOu = first.QuntitySecondStudentsVillageOu + second.QuntitySecondStudentsVillageOu,
                    QuntityStudentsCityOu = first.QuntityStudentsCityOu + second.QuntityStudentsCityOu,
                    QuntityStudentsVillageOu = first.QuntityStudentsVillageOu + second.QuntityStudentsVillageOu,
                    Sex = first.Sex + second.Sex
                };
        }
    }
}
