/*
 * Holds the figures of a Rik76 report as per-section row lists, and turns a cell address (section,
 * row, column) into a decimal value through GetValue. GetValue picks a section by its string name
 * and turns the 1-based row into a list index. For list-backed rows, it turns columns from 3
 * upward into an index into that section's list of getter delegates. Some sections also keep fixed
 * rows outside their main list, addressed by row number alone. Any address that no case matches
 * falls through to a single ArgumentException.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;

namespace Contracts.DTO.Reports2009.Rik76
{
    [Serializable]
    public class DtoRik76Report : DtoMuoReport, IValidableReport
    {
        public DtoStudyYear ThisYear { get; set; }

        public DtoStudyYear LastYear { get; set; }

        /// <summary>
        /// The report type is fixed: the getter always returns Rik76_2009 and the empty setter
        /// discards whatever is assigned, so setting or deserializing this property cannot change
        /// it.
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.Rik76_2009; }
            set { }
        }

        public List<Rik76Table11Data> Table11 { get; set; }

        public List<Rik76Table12Data> Table12 { get; set; }

        /// <summary>
        /// Holds the single-value rows that follow Table12 in section 1.2; GetValue maps section
        /// rows 24 to 27 onto its indexes 0 to 3.
        /// </summary>
        public List<Rik76OneValueData> Table12Bottom { get; set; }

        /// <summary>
        /// Table13 reuses the Table12 row type, so section 1.3 is read with the same six getters as
        /// section 1.2.
        /// </summary>
        public List<Rik76Table12Data> Table13 { get; set; }

        /// <summary>
        /// Sections 2 and 3 share one row type and one getter list; they differ only in which list
        /// GetValue reads.
        /// </summary>
        public List<Rik76Razdel23Data> Razdel2 { get; set; }

        public List<Rik76Razdel23Data> Razdel3 { get; set; }

        public List<Rik76Razdel4Data> Razdel4 { get; set; }

        /// <summary>
        /// The lone single-value row 22 of section 4, placed after the 21 rows kept in Razdel4.
        /// </summary>
        public Rik76OneValueData Razdel422 { get; set; }

        /// <summary>
        /// Row 23 of section 4; its six columns are read through table423Getter.
        /// </summary>
        public Rik76Razdel423Data Razdel423 { get; set; }

        public List<Rik76Razdel5Data> Razdel5 { get; set; }

        /// <summary>
        /// Row 16 of section 5, following the 15 rows kept in Razdel5.
        /// </summary>
        public Rik76OneValueData Razdel516 { get; set; }

        /// <summary>
        /// Sections 7 and 9 are both lists of single-value rows read with table7getter, so only
        /// column 3 resolves for them.
        /// </summary>
        public List<Rik76OneValueData> Razdel7 { get; set; }

        /// <summary>
        /// Section 8 is one object rather than a list; GetValue selects its field by row, not by
        /// column.
        /// </summary>
        public Rik76Razdel8Data Razdel8 { get; set; }

        public List<Rik76OneValueData> Razdel9 { get; set; }

        public List<Rik76Razdel10Data> Razdel10 { get; set; }

        /// <summary>
        /// Returns the cell at a 1-based row and column of the section named by part, such as "1.2"
        /// or "10". For list-backed rows, row n reads list element n-1 and column c reads getter
        /// c-3, so columns 1 and 2 never resolve there. Example: part "1.1", row 2, column 5 reads
        /// table11Getter[2], which is OuItog of Table11[1]. A row or column past a list's end
        /// raises that list's ArgumentOutOfRangeException instead of the ArgumentException at the
        /// end.
        /// </summary>
        public decimal GetValue(string part, int row, int column)
        {
            switch (part)
            {
                case "1.1":
                    // Columns below 3 break out of the switch and end in the ArgumentException
                    // below.
                    if (column > 2)
                        return table11Getter[column - 3](Table11[row - 1]);
                    break;
                case "1.2":
                    // Rows 1 to 23 come from Table12; rows 24 to 27 come from Table12Bottom, so
                    // row 25 reads Table12Bottom[1].
                    if (row < 24)
                    {
                        if (column > 2)
                            return table12Getter[column - 3](Table12[row - 1]);
                        break;
                    }
                    // Bottom rows hold a single value, so the column is not consulted here.
                    if (row > 23 && row < 28)
                        return Table12Bottom[row - 24].Itogo;
                    break;
                case "1.3":
                    if (column > 2)
                        return table12Getter[column - 3](Table13[row - 1]);
                    break;
                case "2":
                    if (column > 2)
                        return table2Getter[column - 3](Razdel2[row - 1]);
                    break;
                case "3":
                    if (column > 2)
                        return table2Getter[column - 3](Razdel3[row - 1]);
                    break;
                case "4":
                    // Rows 1 to 21 come from Razdel4, row 22 from Razdel422 and row 23 from
                    // Razdel423. Example: row 5, column 11 reads table4Getter[8], the sum of
                    // CityClasses and VillageClasses of Razdel4[4].
                    if (row < 22)
                    {
                        if (column > 2)
                            return table4Getter[column - 3](Razdel4[row - 1]);
                        break;
                    }
                    // Row 22 returns its single total for any column.
                    if (row == 22)
                        return Razdel422.Itogo;
                    // Row 23 maps column c to table423Getter[c-3], so columns 3 to 8 resolve.
                    if (row == 23)
                        return table423Getter[column - 3](Razdel423);
                    break;
                case "5":
                    // Rows 1 to 15 come from Razdel5; row 16 is the single total in Razdel516.
                    if (row < 16)
                    {
                        if (column > 2)
                            return table5Getter[column - 3](Razdel5[row - 1]);
                        break;
                    }
                    if (row == 16)
                        return Razdel516.Itogo;
                    break;
                case "6":
                    // Section 6 has only one addressable cell, row 1 column 3, and it is always 0;
                    // no field stores it.
                    if (row == 1 && column == 3)
                        return 0;
                    break;
                case "7":
                    if (column > 2)
                        return table7getter[column - 3](Razdel7[row - 1]);
                    break;
                case "8":
                    // Section 8 indexes the getters by row: row 1 gives SelfGovernment and row 2
                    // gives PopSovet, whatever the column.
                    return table8getter[row - 1](Razdel8);
                case "9":
                    // Section 9 shares the single-value getter list with section 7.
                    if (column > 2)
                        return table7getter[column - 3](Razdel9[row - 1]);
                    break;
                case "10":
                    if (column > 2)
                        return table10getter[column - 3](Razdel10[row - 1]);
                    break;
            }
            // Reached by every address that no case returns for, including an unknown part string,
            // columns 1 and 2 of list-backed rows, and rows outside a section's fixed ranges; the
            // message names the section, row and column.
            throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part,
                                                      row, column));
        }

        /// <summary>
        /// Each getter list is indexed by column minus 3, so its order is the column order, and
        /// inserting or reordering an entry shifts every later column. This list covers columns 3
        /// to 11 of section 1.1.
        /// </summary>
        private readonly IList<Func<Rik76Table11Data, decimal>> table11Getter = new List<Func<Rik76Table11Data, decimal>>
                                                                                    {
                                                                                        t => t.OuCity,
                                                                                        t => t.OuVillage,
                                                                                        t => t.OuItog,
                                                                                        t => t.FilialCity,
                                                                                        t => t.FilialVillage,
                                                                                        t => t.FilialItog,
                                                                                        t => t.ReconstructCity,
                                                                                        t => t.ReconstructVillage,
                                                                                        t => t.ReconstructItog,
                                                                                    };

        /// <summary>
        /// Covers columns 3 to 8 for both section 1.2 and section 1.3.
        /// </summary>
        private readonly IList<Func<Rik76Table12Data, decimal>> table12Getter = new List<Func<Rik76Table12Data, decimal>>
                                                                                    {
                                                                                        t => t.OuCity,
                                                                                        t => t.OuVillage,
                                                                                        t => t.OuItog,
                                                                                        t => t.FilialCity,
                                                                                        t => t.FilialVillage,
                                                                                        t => t.FilialItog,
                                                                                    };

        /// <summary>
        /// Covers columns 3 to 5 for sections 2 and 3; the row type computes OuItog itself.
        /// </summary>
        private readonly IList<Func<Rik76Razdel23Data, decimal>> table2Getter = new List<Func<Rik76Razdel23Data, decimal>>
                                                                                    {
                                                                                        t => t.OuCity,
                                                                                        t => t.OuVillage,
                                                                                        t => t.OuItog,
                                                                                    };

        /// <summary>
        /// Covers columns 3 to 15 of section 4: columns 11 to 14 add the city and village figures
        /// at read time, and column 15 reads Girls.
        /// </summary>
        private readonly IList<Func<Rik76Razdel4Data, decimal>> table4Getter = new List<Func<Rik76Razdel4Data, decimal>>
                                                                                   {
                                                                                       t => t.CityClasses,
                                                                                       t => t.CityStudents,
                                                                                       t => t.CityEntered,
                                                                                       t => t.CityStayAnotherYear,
                                                                                       t => t.VillageClasses,
                                                                                       t => t.VillageStudents,
                                                                                       t => t.VillageEntered,
                                                                                       t => t.VillageStayAnotherYear,
                                                                                       t => t.CityClasses + t.VillageClasses,
                                                                                       t => t.CityStudents + t.VillageStudents,
                                                                                       t => t.CityEntered + t.VillageEntered,
                                                                                       t => t.CityStayAnotherYear + t.VillageStayAnotherYear,
                                                                                       t => t.Girls,
                                                                                   };

        private readonly IList<Func<Rik76Razdel423Data, decimal>> table423Getter =
            new List<Func<Rik76Razdel423Data, decimal>>
                {
                    t => t.CityYoung,
                    t => t.CityBasic,
                    t => t.CityFull,
                    t => t.VillageYoung,
                    t => t.VillageBasic,
                    t => t.VillageFull,
                };

        /// <summary>
        /// Covers columns 3 to 9 of section 5.
        /// </summary>
        private readonly IList<Func<Rik76Razdel5Data, decimal>> table5Getter = new List<Func<Rik76Razdel5Data, decimal>>
                                                                                   {
                                                                                       t => t.CityStudents,
                                                                                       t => t.CityGirls,
                                                                                       t => t.VillageStudents,
                                                                                       t => t.VillageGirls,
                                                                                       t => t.StudentsItog,
                                                                                       t => t.GirlsItog,
                                                                                       t => t.HighClassesCount,
                                                                                   };

        /// <summary>
        /// Holds a single getter, so only column 3 resolves in sections 7 and 9.
        /// </summary>
        private readonly IList<Func<Rik76OneValueData, decimal>> table7getter = new List<Func<Rik76OneValueData, decimal>>
                                                                                    {
                                                                                        t => t.Itogo,
                                                                                    };

        private readonly IList<Func<Rik76Razdel8Data, decimal>> table8getter = new List<Func<Rik76Razdel8Data, decimal>>
                                                                                   {
                                                                                       t => t.SelfGovernment,
                                                                                       t => t.PopSovet,
                                                                                   };

        /// <summary>
        /// Covers columns 3 to 8 of section 10; the last two are totals that the row type computes
        /// from its city and village values.
        /// </summary>
        private readonly IList<Func<Rik76Razdel10Data, decimal>> table10getter = new List<Func<Rik76Razdel10Data, decimal>>
                                                                                   {
                                                                                       t => t.CityAll,
                                                                                       t => t.CityPay,
                                                                                       t => t.VillageAll,
                                                                                       t => t.VillagePay,
                                                                                       t => t.ItogoAll,
                                                                                       t => t.ItogoPay,
                                                                                   };
    }
}
