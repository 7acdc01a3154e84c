/*
 * One row of table 6 with counts in four age bands and a total computed from them. The row number
 * is stored as two-digit text.
 */
using System;

namespace Contracts.DTO.Reports2009.Sv1
{
    /// <summary>
    /// Строка для таблицы 6 формы Свод-1
    /// </summary>
    [Serializable]
    public class DtoSv1Table6Line
    {
        public string Name { get; set; }

        public string LineNumber { get; set; }

        public long TotalLong
        {
            get { return Age15andBelow + Age1617 + Age1829 + Age30andElder; }
        }

        public string Total
        {
            get
            {
                // Only row "01" has the marker "  *) " appended. For example, bands 1, 2, 3 and 4
                // give "10  *) " on that row and "10" on any other row.
                if (LineNumber == "01")
                {
                    return TotalLong + "  *) ";
                }
                return TotalLong.ToString();
            }
        }

        public long Age15andBelow { get; set; }

        public long Age1617 { get; set; }

        public long Age1829 { get; set; }

        public long Age30andElder { get; set; }

        public DtoSv1Table6Line()
        {
        }

        public DtoSv1Table6Line(string name, int lineNum)
        {
            Name = name;
            // Formatting with "00" turns 1 into "01", which is the exact text the check in Total
            // compares against.
            LineNumber = lineNum.ToString("00");
        }
    }
}
