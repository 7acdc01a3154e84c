/*
 * Holds the 2009 D4 report as a list of DtoD4Table sections, a study year and a separate Line70
 * value, and answers single-cell lookups. The public GetValue parses the section number from text.
 * The private overload then maps section, row and column to a DtoD4Line property through the
 * shared tableGetter list.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports2009.D4;

namespace Contracts.DTO.Reports2009.D4
{
    [Serializable]
    public class DtoD4ReportData : DtoMuoReport, IValidableReport
    {
        /// <summary>
        /// Position 0 is column 3, so column 3 gives Total, column 4 gives KinderSchool, and so on
        /// up to column 13, SocialHelpSchool. The field is static and shared by every instance.
        /// </summary>
        public static readonly IList<Func<DtoD4Line, double>> tableGetter = new List<Func<DtoD4Line, double>>
                                                                                {
                                                                                    t => t.Total,
                                                                                    t => t.KinderSchool,
                                                                                    t => t.CommonSchool,
                                                                                    t => t.InternatSchool,
                                                                                    t => t.CadetSchool,
                                                                                    t => t.InternatSummerSchool,
                                                                                    t => t.CorrectionSchool,
                                                                                    t => t.DeviationSchool, 
                                                                                    t => t.OrphanSchool,
                                                                                    t => t.SanatrnoLongDesieseSchool,
                                                                                    t => t.SocialHelpSchool,
                                                                                };

        public string StudyYear { get; set; }
        public List<DtoD4Table> Tables { get; set; }

        public int Line70 { get; set; }

        /// <summary>
        /// The getter always returns D4_2009, and assigned values are discarded.
        /// </summary>
        public override ReportType ReportType
        {
            get
            {
                return ReportType.D4_2009;
            }
            set
            { }
        }

        public decimal GetValue(string part, int row, int column)
        {
            int tableNumber;
            try
            {
                // A non-numeric part is rethrown as an ArgumentException with the same message
                // used for any other unsupported cell.
                tableNumber = Convert.ToInt32(part);
            }
            catch (FormatException)
            {
                throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
            }

            return GetValue(tableNumber, row, column);
        }

        private decimal GetValue(int part, int row, int column)
        {
            // Rows 1 to 69 are served, from column 3 up, and both part and row are 1-based. For
            // example, part 2, row 5, column 4 reads Tables[1].Lines[4].KinderSchool. Row 70 and
            // above falls through to the exception.
            if (row < 70 && column > 2)
            {
                //индексированное свойство классов превращаем
                return Convert.ToDecimal(tableGetter[column - 3](Tables[part - 1].Lines[row - 1]));
            }

            throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
        }
    }
}
