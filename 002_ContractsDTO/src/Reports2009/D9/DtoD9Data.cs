/*
 * Holds the D9 report's data: up to three tables kept by position in Tables, plus five scalar
 * counts. It also offers two lookups that turn a part, row and column address into a decimal. The
 * integer GetValue answers rows 52–56 from the scalars, rows 1–26 from Table1 lines and rows 27–51
 * from Table1A lines, using getter lists indexed by column. The string GetValue covers Table1's
 * split columns 5a–6b. Both throw ArgumentException for an address they do not map, and the table
 * accessors depend on the list order Table1, Table1A, Table2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Reports;
using Contracts.DTO.Reports.OSH1.AbstractReport;
using Contracts.DTO.Reports2009.D9.Table1;
using Contracts.DTO.Reports2009.D9.Table1A;
using Contracts.DTO.Reports2009.D9.Table2;

namespace Contracts.DTO.Reports2009.D9
{
	using Dictionaries;

	[Serializable]
    public class DtoD9Data : DtoMuoReport, IValidableReport
    {
        #region Свойства

        public long partiallyBlindInBlindSchools;

        public long blindInPartiallyBlindSchools;

        public long OuMedicalHelp { get; set; }
        
        public long ClassesMedicalHelp { get; set; }
        
        public long StudentsMedicalHelp { get; set; }

        /// <summary>
        /// Returns the first entry of Tables, or null when Tables is null.
        /// </summary>
        public ReportTable Table1
        {
            get
            {
                if (Tables == null)
                    return null;
                return Tables[0];
            }
        }

        public ReportTable Table1A
        {
            get
            {
                if (Tables == null || Tables.Count <= 1)
                    return null;
                return Tables[1];
            }
        }

        public ReportTable Table2
        {
            get
            {
                if (Tables == null || Tables.Count <= 2)
                    return null;
                return Tables[2];
            }
        }

        public string PartiallyBlindInBlindSchools
        {
            get { return partiallyBlindInBlindSchools.ToString(); }
        }

        public string BlindInPartiallyBlindSchools
        {
            get { return blindInPartiallyBlindSchools.ToString(); }
        }

        #region IValidableReport Members

        public DtoStudyYear StudyYear
        {
            get;
            set;
        }

        public string ReporterName
        {
            get;
            set;
        }

        /// <summary>
        /// The setter discards its value, so the type always reads D9_2009 whatever is assigned.
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.D9_2009; }
            set { }
        }

		public List<ReportTable> Tables
		{
			get; set;
		}

		#endregion
		#endregion

		#region ITabularReport Members

		
		/// <summary>
		/// Indexed by column minus 3: column 3 reads schoolNumber, 4 teachers, 7 internats, 8
		/// number11Classes and 9 groups. The entries for columns 5 and 6 throw, because those
		/// columns have a and b parts that are read through the string overload of GetValue.
		/// </summary>
		readonly IList<System.Func<DtoD9Table1Line, decimal>> table1getter = new List<System.Func<DtoD9Table1Line, decimal>>()
			{
				t => t.schoolNumber,
				t => t.teachers,
				t => { throw new NotImplementedException("попадание сюда является ошибкой"); },
				t => { throw new NotImplementedException("попадание сюда является ошибкой"); },
				
				t => t.internats,
				t=> t.number11Classes,
				t=> t.groups,
				
			};

		/// <summary>
		/// Indexed by column minus 10: column 10 reads TotalStudying, 11 mentallyRetarded, 12
		/// PrepareClass, 13–24 Class1 to Class12, and 25–29 totalGraduated through prihodStudying.
		/// Inserting or removing an entry shifts every later column.
		/// </summary>
		readonly IList<System.Func<DtoD9Table1ALine, decimal>> table1Agetter = new List<System.Func<DtoD9Table1ALine, decimal>>()
			{
				t => t.TotalStudying,
				t => t.mentallyRetarded,


				t => t.PrepareClass,
				t => t.Class1,
				t => t.Class2,
				t => t.Class3,
				t => t.Class4,
				t => t.Class5,
				t => t.Class6,
				t => t.Class7,
				t => t.Class8,
				t => t.Class9,
				t => t.Class10,
				t => t.Class11,
				t => t.Class12,

				t => t.totalGraduated,
				t => t.invalids,
				t => t.studyingInInternat,
				t => t.orphans,
				t => t.prihodStudying

			};
		public decimal GetValue(string part, int row, int column)
		{
			// Rows 52–56 are answered before part is examined, so they return the scalar counts
			// for any part and any column.
			switch (row)
			{
				case 52:
					return partiallyBlindInBlindSchools;
				case 53:
					return blindInPartiallyBlindSchools;
				case 54:
					return OuMedicalHelp;
				case 55:
					return ClassesMedicalHelp;
				case 56:
					return StudentsMedicalHelp;
			}

			switch (part)
			{
				case "DefaultTable":
				case "1":
					// Row 1 maps to Table1.Lines[0] and row 27 to Table1A.Lines[0]. Example: row
					// 30, column 12 reads Table1A.Lines[3] through entry 2, which is PrepareClass.
					if (row < 27)
					{
						if (column > 2)
							return table1getter[column - 3](Table1.Lines[row - 1] as DtoD9Table1Line);
					}
					else if (row < 52)
					{
						if (column > 2)
							return table1Agetter[column - 10](Table1A.Lines[row - 27] as DtoD9Table1ALine);
					}
					break;
				default:
					break;
			}

			// Reached for unknown parts, for columns 1 and 2, and for rows 57 and above.
			throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
		}

		/// <summary>
		/// Row must parse as an integer. Only rows 1–26 of part "1" or "DefaultTable" with column
		/// 5a, 5b, 6a or 6b return a value.
		/// </summary>
		public decimal GetValue(string part, string row, string column)
		{
			int rNum;
			if (!int.TryParse(row, out rNum))
				throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));

			if (part == "1" || part == "DefaultTable")
				if (rNum < 27)
				{
					var line = Table1.Lines[rNum - 1] as DtoD9Table1Line;
					switch (column)
					{
						case "5a": return line.totalDoctors;
						case "5b": return line.doctorsInStaff;
						case "6a": return line.totalNurses;
						case "6b": return line.nursesInStaff;
					}
				}
			throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
		}

		#endregion
	}
}
