/*
 * Holds one row of table 11 of the Rik76 report, with city and village counts for institutions,
 * branches and reconstructions, and a derived total for each pair. The static Sum adds the six
 * stored counts across rows under a given text and row number. The instance Sum borrows those from
 * the first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Reports;

namespace Contracts.DTO.Reports2009.Rik76
{
    [Serializable]
    public class Rik76Table11Data : Rik76TableData, ISummarable<Rik76Table11Data>
    {
        public int OuCity { get; set; }

        public int OuVillage { get; set; }

        public int FilialCity { get; set; }

        public int FilialVillage { get; set; }

        public int ReconstructCity { get; set; }

        public int ReconstructVillage { get; set; }

        /// <summary>
        /// Computed from its pair on each read, so rows built by Sum get correct totals without
        /// setting them.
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

        public int ReconstructItog
        {
            get
            {
                return ReconstructCity + ReconstructVillage;
            }
        }

        public static Rik76Table11Data Sum(string text, string rowNum, IEnumerable<Rik76Table11Data> rows)
        {
            // An empty rows sequence gives all-zero counts. For example, OuCity 4 and 6 sum to 10,
            // and with OuVillage 0 and 2 the OuItog becomes 12.
            return new Rik76Table11Data
                       {
                           Text = text,
                           RowNum = rowNum,
                           OuCity = rows.Sum(data => data.OuCity),
                           OuVillage = rows.Sum(data => data.OuVillage),
                           FilialCity = rows.Sum(data => data.FilialCity),
                           FilialVillage = rows.Sum(data => data.FilialVillage),
                           ReconstructCity = rows.Sum(data => data.ReconstructCity),
                           ReconstructVillage = rows.Sum(data => data.ReconstructVillage),
                       };
        }

        public Rik76Table11Data Sum(IEnumerable<Rik76Table11Data> x)
        {
            // Empty input throws InvalidOperationException from First.
            var first = x.First();
            return Sum(first.Text, first.RowNum, x);
        }
    }
}
