/*
 * Holds one row of table 12 of the Rik76 report: city and village counts for institutions and
 * branches, with derived totals. Both Sum methods total these counts across rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Reports;

namespace Contracts.DTO.Reports2009.Rik76
{
    [Serializable]
    public class Rik76Table12Data : Rik76TableData, ISummarable<Rik76Table12Data>
    {
        public int OuCity { get; set; }

        public int OuVillage { get; set; }

        public int FilialCity { get; set; }

        public int FilialVillage { get; set; }

        /// <summary>
        /// This total is read-only and derived, so Sum sets only the four stored counts.
        /// </summary>
        public int OuItog
        {
            get
            {
                return OuCity + OuVillage;
            }
        }

        public int FilialItog
        {
            get
            {
                return FilialCity + FilialVillage;
            }
        }

        public static Rik76Table12Data Sum(string text, string rowNum, IEnumerable<Rik76Table12Data> rows)
        {
            // Rows are enumerated once per count, and an empty sequence yields zeros under the
            // given text and row number.
            return new Rik76Table12Data
                       {
                           Text = text,
                           RowNum = rowNum,
                           OuCity = rows.Sum(data => data.OuCity),
                           OuVillage = rows.Sum(data => data.OuVillage),
                           FilialCity = rows.Sum(data => data.FilialCity),
                           FilialVillage = rows.Sum(data => data.FilialVillage),
                       };
        }

        public Rik76Table12Data Sum(IEnumerable<Rik76Table12Data> x)
        {
            // The first row supplies the text and row number, so an empty sequence throws.
            var first = x.First();
            return Sum(first.Text, first.RowNum, x);
        }
    }
}
