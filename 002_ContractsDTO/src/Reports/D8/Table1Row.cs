/*
 * One row of table 1 of the D8 report: a caption, a row number and integer counts in columns En,
 * Fr, De, Other and All, for city and for non-city. Rows are merged with +, which needs the same
 * caption and number and adds every count field by field.
 */
using System;
namespace Contracts.DTO.Reports.D8
{
    [Serializable]
    public class Table1Row
    {
        public string Caption { get; set; }

        public string NumRow { get; set; }

        public int CityEn { get; set; }

        public int CityFr { get; set; }

        public int CityDe { get; set; }

        public int CityOther { get; set; }

        public int NonCityEn { get; set; }

        public int NonCityFr { get; set; }

        public int NonCityDe { get; set; }

        public int NonCityOther { get; set; }

        /// <summary>
        /// CityAll and NonCityAll are stored values rather than computed ones. They are summed on
        /// their own, and nothing checks that they equal their columns.
        /// </summary>
        public int NonCityAll { get; set; }

        public int CityAll { get; set; }

        /// <summary>
        /// Leaves Caption and NumRow null and every count at zero.
        /// </summary>
        public Table1Row()
        {
            // dummy constructor
        }

        public Table1Row(string caption, string numRow)
        {
            Caption = caption;
            NumRow = numRow;
        }

        public static Table1Row operator +(Table1Row first, Table1Row second)
        {
            if (first == null) throw new ArgumentNullException("first");
            if (second == null) throw new ArgumentNullException("second");
            // Rows must agree on both NumRow and Caption. For example, adding row "01" to row "02"
            // throws ArgumentException, and a null operand throws ArgumentNullException.
            if(first.NumRow != second.NumRow || first.Caption != second.Caption) throw new ArgumentException("Сложение разных Table1Row");

            // Returns a new row and leaves both inputs unchanged. For example, CityEn 3 plus
            // CityEn 4 gives 7, and the same holds for every other count.
            return
                new Table1Row
                    {
                        NumRow = first.NumRow,
                        Caption = first.Caption,
                        CityAll = first.CityAll + second.CityAll,
                        CityDe = first.CityDe + second.CityDe,
                        CityEn = first.CityEn + second.CityEn,
                        CityFr = first.CityFr + second.CityFr,
                        CityOther = first.CityOther + second.CityOther,
                        NonCityAll = first.NonCityAll + second.NonCityAll,
                        NonCityDe = first.NonCityDe + second.NonCityDe,
                        NonCityEn = first.NonCityEn + second.NonCityEn,
                        NonCityFr = first.NonCityFr + second.NonCityFr,
                        NonCityOther = first.NonCityOther + second.NonCityOther,
                    };
        }
    }
}
