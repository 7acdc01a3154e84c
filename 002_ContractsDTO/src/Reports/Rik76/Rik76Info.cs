/*
 * Report row with a row number, an organisation type, and counts for city and village
 * organisations; rows can be totalled from a list or added pairwise.
 */
using System;
using System.Collections.Generic;

namespace Contracts.DTO.Reports.Rik76
{
    [Serializable]
    public class Rik76Info
    {
        public string NumberOfRow { get; set; }
        public string TypeOfOu { get; set; }
        public long QuantityOfCityOu { get; set; }
        public long QuantityOfvillageOu { get; set; }

        public void Sum(IEnumerable<Rik76Info> list)
        {
            // Sum replaces the current counts rather than adding to them: both are reset to 0
            // first, so an empty list leaves them at 0. Row number and type are left unchanged.
            QuantityOfCityOu = 0;
            QuantityOfvillageOu = 0;

            foreach (Rik76Info rik76Info in list)
            {
                QuantityOfCityOu += rik76Info.QuantityOfCityOu;
                QuantityOfvillageOu += rik76Info.QuantityOfvillageOu;
            }
        }

        public static Rik76Info operator +(Rik76Info first, Rik76Info second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // Rows add only when NumberOfRow and TypeOfOu match by string value. For example,
            // counts 3 and 2 plus 1 and 4 give a new row with 4 and 6; neither operand changes.
            if (first.NumberOfRow != second.NumberOfRow 
                || first.TypeOfOu != second.TypeOfOu)
            {
                throw new ArgumentException("Сложение разных Rik76Info");
            }
            return new Rik76Info
                {
                    NumberOfRow = first.NumberOfRow,
                    TypeOfOu = first.TypeOfOu,
                    QuantityOfCityOu = first.QuantityOfCityOu + second.QuantityOfCityOu,
                    QuantityOfvillageOu = first.QuantityOfvillageOu + second.QuantityOfvillageOu,
                };
        }
    }
}
