/*
 * Models the 2009 D7 report as a list of numbered lines, each holding counts by teaching language
 * and class range, with string views of each count for display. A line's totals come from its
 * stored class counts. The + operator merges the same line from two reports into a new instance of
 * the first operand's runtime type. The report answers cell lookups by mapping a part, row and
 * column either to a line plus a getter, or to the split cells of column 4.
 */
namespace Contracts.DTO.Reports2009.D7 {
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using Dictionaries;

	[Serializable]
	[XmlInclude(typeof(DtoD7Line1))]
	[XmlInclude(typeof(DtoD7RussianLine))]
	[XmlInclude(typeof(DtoD7Line87))]
	public class DtoD7BasicLine : Reports.OSH1.AbstractReport.ReportLine {
		public DtoD7BasicLine() {
		}

		public DtoD7BasicLine(int lineNumber, string name) {
			// Pads to two digits, so 1 becomes "01" and 53 stays "53". Class14byLang compares
			// against these padded forms.
			LineNumber = lineNumber.ToString("00");
			Name = name;
		}

		public string Name {
			get;
			set;
		}

		public string LineNumber {
			get;
			set;
		}

		public virtual string OuByLanguage {
			get {
				return OuByLanguageLong.ToString();
			}
		}

		public virtual string Class14byLang {
			get {
				if (LineNumber == "01" || LineNumber == "53")
					return string.Format("0 / {0}", Class14byLangLong);
				return Class14byLangLong.ToString();
			}
		}

		public virtual string Class59byLang {
			get {
				return Class59byLangLong.ToString();
			}
		}

		public virtual string Class1011byLang {
			get {
				return Class1011byLangLong.ToString();
			}
		}

		/// <summary>
		/// Computed from the three stored counts on every read, for example 10 + 20 + 5 = 35. It
		/// has no setter, so it is never stored.
		/// </summary>
		public virtual long TotalByLangLong {
			get {
				return Class1011byLangLong + Class59byLangLong + Class14byLangLong;
			}
		}
		
		public virtual string TotalByLang {
			get {
				return TotalByLangLong.ToString();
			}
		}

		public virtual string OuNonRussian {
			get {
				return OuNonRussianLong.ToString();
			}
		}

		public virtual string NoRusClass14 {
			get {
				return NoRusClass14Long.ToString();
			}
		}

		public virtual string NoRusClass59 {
			get {
				return NoRusClass59Long.ToString();
			}
		}

		public virtual string NoRusClass1011 {
			get {
				return NoRusClass1011Long.ToString();
			}
		}

		/// <summary>
		/// The sum of the class counts; the setter is there for line 87, which stores its own total.
		/// </summary>
		public virtual long NoRusTotalLong {
			get {
				return NoRusClass1011Long + NoRusClass14Long + NoRusClass59Long;
			}
			// The setter discards the value, so on this class the total always comes from the
			// three NoRus class counts. Only an override can keep an assigned value.
			set {
			}
		}

		public virtual string NoRusTotal {
			get {
				return NoRusTotalLong.ToString();
			}
		}

		public virtual long OuByLanguageLong {
			get; set;
		}

		public virtual long Class14byLangLong {
			get; set;
		}

		public virtual long Class59byLangLong {
			get; set;
		}

		public virtual long Class1011byLangLong {
			get; set;
		}

		public virtual long OuNonRussianLong {
			get; set;
		}

		public virtual long NoRusClass59Long {
			get; set;
		}

		public virtual long NoRusClass14Long {
			get; set;
		}

		public virtual long NoRusClass1011Long {
			get; set;
		}

		/// <summary>
		/// Adds the same line from two reports; the Name and LineNumber must match. The sum is a line
		/// of the same kind, so line 1, the Russian line and line 87 keep their cells. The stored
		/// long values are summed, and the totals are recalculated from them but for line 87's own.
		/// </summary>
		public static DtoD7BasicLine operator +(DtoD7BasicLine first, DtoD7BasicLine second) {
			if (first == null) {
				throw new ArgumentNullException("first");
			}
			if (second == null) {
				throw new ArgumentNullException("second");
			}
			if (first.Name != second.Name || first.LineNumber != second.LineNumber) {
				throw new ArgumentException("Сложение разных D7BasicLine");
			}
			// Creating the sum through the runtime type needs a public parameterless constructor
			// on that type. Only Name and LineNumber are compared; the operands' types are not.
			var sum = (DtoD7BasicLine) Activator.CreateInstance(first.GetType());
			sum.LineNumber = first.LineNumber;
			sum.Name = first.Name;
			sum.Class14byLangLong = first.Class14byLangLong + second.Class14byLangLong;
			sum.Class59byLangLong = first.Class59byLangLong + second.Class59byLangLong;
			sum.Class1011byLangLong = first.Class1011byLangLong + second.Class1011byLangLong;
			sum.NoRusClass14Long = first.NoRusClass14Long + second.NoRusClass14Long;
			sum.NoRusClass59Long = first.NoRusClass59Long + second.NoRusClass59Long;
			sum.NoRusClass1011Long = first.NoRusClass1011Long + second.NoRusClass1011Long;
			sum.OuByLanguageLong = first.OuByLanguageLong + second.OuByLanguageLong;
			sum.OuNonRussianLong = first.OuNonRussianLong + second.OuNonRussianLong;
			sum.NoRusTotalLong = first.NoRusTotalLong + second.NoRusTotalLong;
			return sum;
		}
	}

	[Serializable]
	public class DtoD7Report : Reports.DtoMuoReport, IValidableReport {
		public DtoStudyYear StudyYear {
			get; set;
		}

		public List<DtoD7BasicLine> Lines {
			get; set;
		}

		/// <summary>
		/// Always D7_2009. The empty setter ignores any assigned value, including one set during
		/// deserialization.
		/// </summary>
		public override ReportType ReportType {
			get {
				return ReportType.D7_2009;
			}
			set {
			}
		}

		/// <summary>
		/// Listed in column order, so index 0 serves column 3, column 7 maps to TotalByLangLong and
		/// column 12 to NoRusTotalLong. The long values widen to decimal.
		/// </summary>
		private readonly IList<Func<DtoD7BasicLine, decimal>> tableGetter = new List<Func<DtoD7BasicLine, decimal>>
		{
			t => t.OuByLanguageLong,
			t => t.Class14byLangLong,
			t => t.Class59byLangLong,
			t => t.Class1011byLangLong,
			t => t.TotalByLangLong,
			t => t.OuNonRussianLong,
			t => t.NoRusClass14Long,
			t => t.NoRusClass59Long,
			t => t.NoRusClass1011Long,
			t => t.NoRusTotalLong
		};

		/// <summary>
		/// Rows are 1-based, so row 1, column 3 returns Lines[0].OuByLanguageLong. A column above
		/// 12 or a row past Lines makes the list indexer throw ArgumentOutOfRangeException. Any
		/// part other than "1", or a column below 3, gets the ArgumentException.
		/// </summary>
		public decimal GetValue(string part, int row, int column) {
			if (part == "1" && column > 2) {
				return tableGetter[column - 3](Lines[row - 1]);
			}

			throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
		}

		public decimal GetValue(string part, string row, string column) {
			if (part == "1") {
				int columnNum;
				if (int.TryParse(column, out columnNum) && columnNum == 4) {
					switch (row) {
						case "01a":
							return 0;
						case "01b":
							return Lines[0].Class14byLangLong;
						case "53a":
							return 0;
						case "53b":
							return Lines[52].Class14byLangLong;
					}
				}
				int rowNum;
				if (int.TryParse(row, out rowNum)) {
					if (rowNum == 1 || rowNum == 53) {
						switch (column) {
							case "04a":
								return 0;
							case "04b":
								return Lines[rowNum - 1].Class14byLangLong;
						}
					}
				}
			}
			throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
		}
	}
}
