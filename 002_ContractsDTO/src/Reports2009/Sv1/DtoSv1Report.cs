/*
 * Holds the ten tables of the Sv1 report and lets a caller read any single cell as a decimal by
 * section, row and column. Each section is read through a list of property getters. Column 3
 * selects the first getter, column 4 the second and so on, and the row picks the table line,
 * counting from 1. Sections 3, 4, 6 and 10 mix this with fixed rows or columns that read single
 * summary values. Sections 8 and 10 use static getter lists on the D4 and Rik83 types instead of
 * their own. Cells that match no branch end in an ArgumentException.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009.D4;
using Contracts.DTO.Reports2009.Rik83;

namespace Contracts.DTO.Reports2009.Sv1
{
    [Serializable]
    public class DtoSv1Report:DtoMuoReport,IValidableReport
    {
        #region IValidableReport Members

        /// <summary>
        /// Overrides the base report's ReportType with a plain settable auto-property, so the value
        /// is whatever the creator of the report assigns.
        /// </summary>
        public override ReportType ReportType { get; set; }

        #endregion

        /// <summary>
        /// Текущий учебный год
        /// </summary>
        public DtoStudyYear StudyYear { get; set; }

        /// <summary>
        /// Предыдущий учебный год
        /// </summary>
        public DtoStudyYear PrevYear { get; set; }

        /// <summary>
        /// Section 1: list element i - 1 answers row i in GetValue.
        /// </summary>
        public List<DtoSv1Table1Line> Table1 { get; set; }

        public List<DtoSv1Table2Line> Table2 { get; set; }

        /// <summary>
        /// Section 3 is one object: its Lines give rows 1 to 8, and its own summary properties give
        /// rows 9 to 16 in column 3.
        /// </summary>
        public DtoSv1Table3 Table3 { get; set; }

        public DtoSv1Table4 Table4 { get; set; }

        public List<DtoSv1Table5Line> Table5 { get; set; }

        /// <summary>
        /// Section 6 uses its Lines for rows 1 to 3 and its Women value for row 4.
        /// </summary>
        public DtoSv1Table6 Table6 { get; set; }

        public List<DtoSv1Table7Line> Table7 { get; set; }

        /// <summary>
        /// Section 8 holds D4 lines, which are read with the D4 report data's static getter list.
        /// </summary>
        public List<DtoD4Line> Table8 { get; set; }

        public List<DtoSv1Table9Line> Table9 { get; set; }

        /// <summary>
        /// Section 10 embeds a whole Rik83 report, whose two table parts and medic totals are
        /// exposed as rows and columns of this section.
        /// </summary>
        public DtoRik83Report Table10 { get; set; }

        /// <summary>
        /// Column getters for section 1, where index 0 serves column 3, so column 6 returns
        /// StudentsConsulted. Teachers is not among them.
        /// </summary>
        readonly IList<Func<DtoSv1Table1Line, decimal>> table1Getter = new List<Func<DtoSv1Table1Line, decimal>>
                                                                           {
                                                                               t => t.OuNumber,
                                                                               t => t.Students,
                                                                               t => t.Consultancy,
                                                                               t => t.StudentsConsulted
                                                                           };

        /// <summary>
        /// Section 2 has a single getter, so only column 3 is served. Students is a double, and
        /// Convert.ToInt32 rounds it to the nearest whole number with ties going to the even one
        /// (2.5 gives 2, 3.5 gives 4) before it becomes a decimal.
        /// </summary>
        readonly IList<Func<DtoSv1Table2Line, decimal>> table2Getter = new List<Func<DtoSv1Table2Line, decimal>>
                                                                           {
                                                                               t => Convert.ToInt32(t.Students),
                                                                           };

        /// <summary>
        /// Column getters for rows 1 to 8 of section 3, one for each data column from 3 to 10.
        /// </summary>
        readonly IList<Func<DtoSv1Table3Line, decimal>> table3Getter = new List<Func<DtoSv1Table3Line, decimal>>
                                                                           {
                                                                               t => t.InternalClasses,
                                                                               t => t.InternalStudents,
                                                                               t => t.ClassesByCorrespondence,
                                                                               t => t.StudentsByCorrespondenceNum,
                                                                               t => t.ExternStudentsNum,
                                                                               t => t.TotalStudentsNum,
                                                                               t => t.IndividualStudents,
                                                                               t => t.SecondYearStudents
                                                                           };

        /// <summary>
        /// Row getters for the summary rows of section 3: row 9 maps to index 0 and row 16 to index
        /// 7. They return double, which GetValue converts to decimal.
        /// </summary>
        readonly IList<Func<DtoSv1Table3, double>> table3_Getter = new List<Func<DtoSv1Table3, double>>
                                                                           {
                                                                               t => t.FinishedCommonEarlier,
                                                                               t => t.FinishedCommonLastYear,
                                                                               t => t.FinishedEveningEarlier,
                                                                               t => t.FinishedEveningLastYear,
                                                                               t => t.InVillages,
                                                                               t => t.StudiedCommonLastYear,
                                                                               t => t.StudyingInYoungGroups,
                                                                               t => t.SessionModeStudents
                                                                           };

        /// <summary>
        /// Column getters for row 1 of section 4, covering columns 3 to 14, so column 3 reads
        /// Finished45.
        /// </summary>
        readonly IList<Func<DtoSv1Table4, decimal>> table4_1getter = new List<Func<DtoSv1Table4, decimal>>
                                                                         {
                                                                             t => t.Finished45,
                                                                             t => t.Finished6,
                                                                             t => t.Finished7,
                                                                             t => t.Finished8,
                                                                             t => t.Finished9,
                                                                             t => t.Finished10,
                                                                             t => t.Finished11,
                                                                             t => t.Finished12,
                                                                             t => t.Finished13,
                                                                             t => t.Finished14,
                                                                             t => t.Finished15,
                                                                             t => t.Finished16
                                                                         };

        /// <summary>
        /// Row getters for column 3 of section 4, starting at row 2: row 2 reads FullAttestat and
        /// row 12 reads EgeMathPassed.
        /// </summary>
        readonly IList<Func<DtoSv1Table4, decimal>> table4getter = new List<Func<DtoSv1Table4, decimal>>
                                                                       {
                                                                           t => t.FullAttestat,
                                                                           t => t.ExternFullAttestat,
                                                                           t => t.BasicAttestat,
                                                                           t => t.ExternBasicAttestat,
                                                                           t => t.NoAttestat,
                                                                           t => t.ExamGrantedTotal,
                                                                           t => t.EgeTotal,
                                                                           t => t.EgeRussian,
                                                                           t => t.EgeRussianPassed,
                                                                           t => t.EgeMath,
                                                                           t => t.EgeMathPassed
                                                                       };

        /// <summary>
        /// Section 5 has a single data column, column 3.
        /// </summary>
        readonly IList<Func<DtoSv1Table5Line, decimal>> table5Getter = new List<Func<DtoSv1Table5Line, decimal>>
                                                                           {
                                                                               t => t.Number,
                                                                           };

        /// <summary>
        /// Column getters for rows 1 to 3 of section 6, covering columns 3 to 7.
        /// </summary>
        readonly IList<Func<DtoSv1Table6Line, decimal>> table6Getter = new List<Func<DtoSv1Table6Line, decimal>>
                                                                           {
                                                                               t => t.TotalLong,
                                                                               t => t.Age15andBelow,
                                                                               t => t.Age1617,
                                                                               t => t.Age1829,
                                                                               t => t.Age30andElder,
                                                                           };

        /// <summary>
        /// Column getters for section 7, covering columns 3 to 10.
        /// </summary>
        readonly IList<Func<DtoSv1Table7Line, decimal>> table7Getter = new List<Func<DtoSv1Table7Line, decimal>>
                                                                           {
                                                                               t => t.TotalOut,
                                                                               t => t.ToOtherEveningOu,
                                                                               t => t.ToOtherCommonOu,
                                                                               t => t.ToFpk,
                                                                               t => t.DueWork,
                                                                               t => t.ToArmy,
                                                                               t => t.DueBadStudy,
                                                                               t => t.OtherReasons
                                                                           };

        /// <summary>
        /// Section 9 getters for columns 3 to 5. The classroom and area values go through
        /// Convert.ToDecimal.
        /// </summary>
        readonly IList<Func<DtoSv1Table9Line, decimal>> table9Getter = new List<Func<DtoSv1Table9Line, decimal>>
                                                                           {
                                                                               t => t.OuCount,
                                                                               t => Convert.ToDecimal(t.TotalClassrooms),
                                                                               t => Convert.ToDecimal(t.TotalSquare)
                                                                           };

        /// <summary>
        /// Returns one cell as a decimal. part is the section number as text, and row and column
        /// count from 1. Rows index straight into the line lists, so a row of zero or one past the
        /// end makes the list throw ArgumentOutOfRangeException before the ArgumentException at the
        /// bottom is reached. Branches that match no cell break out of the switch to that
        /// ArgumentException.
        /// </summary>
        public decimal GetValue(string part, int row, int column)
        {
            switch (part)
            {
                case "1":
                    if (column > 2)
                    {
                        return table1Getter[column - 3](Table1[row - 1]);
                    }
                    break;
                case "2":
                    if (column > 2)
                    {
                        return table2Getter[column - 3](Table2[row - 1]);
                    }
                    break;
                case "3":
                    // Rows 1 to 8 come from the line list. The else branch runs only when the row
                    // is 9 or more and the column is 3, because a column of 2 or less also fails
                    // the column == 3 test. Row 10 then reads index 1, FinishedCommonLastYear.
                    if (column > 2 &&
                        row < 9)
                    { 
                            return table3Getter[column - 3](Table3.Lines[row - 1]);
                    }
                    else if (column == 3)
                    {
                        return Convert.ToDecimal(table3_Getter[row - 9](Table3));                        
                    }
                    break;
                case "4":
                    // Row 1 is tested before the column, so any column below 3 gives a negative
                    // index and a list range exception instead of the ArgumentException.
                    if (row == 1)
                    {
                        return table4_1getter[column-3](Table4);                        
                    }

                    // Rows from 2 onward are served only in column 3. Other columns break to the
                    // exception.
                    if (column == 3)
                    {
                        return table4getter[row-2](Table4);
                    }
                    break;
                case "5":
                    if (column > 2)
                    {
                        return table5Getter[column-3](Table5[row-1]);
                    }
                    break;
                case "6":
                    if (column > 2 && row < 4)
                    {
                        return table6Getter[column-3](Table6.Lines[row-1]);
                    }

                    // Row 4 returns Women whatever the column, including columns 1 and 2.
                    if (row == 4)
                    {
                        return Table6.Women;
                    }
                    break;
                case "7":
                    if (column > 2)
                    {
                        return table7Getter[column-3](Table7[row-1]);
                    }
                    break;
                case "8":
                    if (column > 2)
                    {
                        // The D4 getter's result is converted with Convert.ToDecimal before it is
                        // returned.
                        return Convert.ToDecimal(DtoD4ReportData.tableGetter[column-3](Table8[row-1]));
                    }
                    break;
                case "9":
                    if (column > 2)
                    {
                        return table9Getter[column-3](Table9[row-1]);
                    }
                    break;
                case "10":
                    // Rows 1 to 38 place both Rik83 table parts side by side. Columns 3 to 14
                    // index the first getter list from 0, and columns from 15 on index the second
                    // from 0, so column 16 reads tablePart2Getter[1].
                    if (row < 39 && column > 2)
                    {
                        if(column < 15)
                        {
                            return DtoRik83Report.tablePart1Getter[column-3](Table10.TablePart1[row-1]);
                        }
                        else
                        {
                            return DtoRik83Report.tablePart2Getter[column-15](Table10.TablePart2[row-1]);
                        }
                    }
                    else if (column == 3)
                    {
                       // Rows 39 to 42 in column 3 read single medic totals. Any other row leaves
                       // the inner switch, reaches the break and then the exception.
                       switch (row)
                       {
                           case 39:
                               return Table10.TotalMedics;
                           case 40:
                               return Table10.WomanMedics;
                           case 41:
                               return Table10.Doctors;
                           case 42:
                               return Table10.Nurses;
                       }
                    }
                    break;
            }

            // The message names the section, row and column that matched no branch.
            throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
        }

        public decimal GetValue(string part, string row, string column)
        {
            throw new NotImplementedException();
        }
    }
}
