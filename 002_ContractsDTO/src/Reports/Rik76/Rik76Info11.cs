/*
 * Report row of city and village club counts, all clubs and paid clubs, that can be added to
 * another row with the same number and name.
 */
using System;

namespace Contracts.DTO.Reports.Rik76
{
    [Serializable]
    public class Rik76Info11
    {
        public string NameOfRow { get; set; }
        public string NumberOfRow { get; set; }
        public int QuantOfAllCityclubs { get; set; }
        public int QuantOffPayCityclubs { get; set; }
        public int QuantOffAllVillageclubs { get; set; }
        public int QuantOffPayVillageClubs { get; set; }


        public static Rik76Info11 operator +(Rik76Info11 first, Rik76Info11 second)
        {
            // Either operand being null throws ArgumentNullException; neither operand is changed,
            // and a new row is returned.
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // A mismatch in NumberOfRow or NameOfRow throws ArgumentException. Otherwise each
            // count adds to its own field, so 5 and 2 city clubs give 7 in the result.
            if (first.NumberOfRow != second.NumberOfRow ||
                first.NameOfRow != second.NameOfRow)
            {
                throw new ArgumentException("Сложение разных Rik76Info11");
            }
            return new Rik76Info11
                {
                    NumberOfRow = first.NumberOfRow,
                    NameOfRow = first.NameOfRow,
                    QuantOfAllCityclubs = first.QuantOfAllCityclubs + second.QuantOfAllCityclubs,
                    QuantOffAllVillageclubs = first.QuantOffAllVillageclubs + second.QuantOffAllVillageclubs,
                    QuantOffPayCityclubs = first.QuantOffPayCityclubs + second.QuantOffPayCityclubs,
                    QuantOffPayVillageClubs = first.QuantOffPayVillageClubs + second.QuantOffPayVillageClubs,
                };
        }
    }
}
