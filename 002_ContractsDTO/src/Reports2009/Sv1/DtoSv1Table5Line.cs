/*
 * A named count for one row of table 5, with the row number kept as text.
 */
using System;

namespace Contracts.DTO.Reports2009.Sv1
{
    /// <summary>
    /// Данные для строки таблицы 5
    /// </summary>
    [Serializable]
    public class DtoSv1Table5Line
    {
        /// <summary>
        /// Номер строки
        /// </summary>
        public string LineNumber { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Количество
        /// </summary>
        public long Number { get; set; }

        /// <summary>
        /// The long overload pads to two digits: 3 becomes "03" and 12 stays "12". Larger numbers
        /// keep all their digits, and -5 becomes "-05".
        /// </summary>
        public DtoSv1Table5Line(long lineNumber, string name, long number)            
        {
            LineNumber = lineNumber.ToString("00");
            Name = name;
            Number = number;
        }

        public DtoSv1Table5Line()
        {
            
        }

        /// <summary>
        /// The string overload stores the number as given, without padding, so "3" and "03" are
        /// different line numbers.
        /// </summary>
        public DtoSv1Table5Line(string lineNumber, string name, long number)
        {
            LineNumber = lineNumber;
            Name = name;
            Number = number;
        }
    }
}
