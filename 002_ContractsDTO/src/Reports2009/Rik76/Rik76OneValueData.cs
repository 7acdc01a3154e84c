/*
 * Holds a report row with a single integer total. Such rows are summed into one row that carries
 * either a given text and row number or those of the first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Reports;

namespace Contracts.DTO.Reports2009.Rik76
{
    [Serializable]
    public class Rik76OneValueData : Rik76TableData, ISummarable<Rik76OneValueData>
    {
        public int Itogo { get; set; }

        public static Rik76OneValueData Sum(string text, string rowNum, IEnumerable<Rik76OneValueData> rows)
        {
            return new Rik76OneValueData
                       {
                           Text = text,
                           RowNum = rowNum,
                           Itogo = rows.Sum(data => data.Itogo),
                       };
        }

        public Rik76OneValueData Sum(IEnumerable<Rik76OneValueData> x)
        {
            // The label and number come from the first element, so an empty sequence throws
            // InvalidOperationException from First.
            var first = x.First();
            return Sum(first.Text, first.RowNum, x);
        }
    }
}
