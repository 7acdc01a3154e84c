/*
 * Models the 2009 D8 report as six tables of rows. Table 1 splits counts between city and non-city
 * by language, tables 2 to 5 share one row type of institution, class and student counts, and
 * table 6 keeps three counts. Each table has a getter list, so the integer GetValue turns a part,
 * row and column into a list lookup. The two main row types each have a + operator that merges the
 * same row from two reports field by field.
 */
namespace Contracts.DTO.Reports2009.D8 {
	using System;
	using System.Collections.Generic;
	using Dictionaries;

	[Serializable]
	public class DtoD8Report : Reports.DtoMuoReport, IValidableReport {
		/// <summary>
		/// Fixed at D8_2009; any assigned value is ignored.
		/// </summary>
		public override ReportType ReportType {
			get {
				return ReportType.D8_2009;
			}
			set {
			}
		}

		public DtoStudyYear ThisYear {
			get; set;
		}

		public List<D8Table1Row> Table1 {
			get; set;
		}

		public List<D8Table2To5Row> Table2 {
			get; set;
		}

		public List<D8Table2To5Row> Table3 {
			get; set;
		}

		public List<D8Table2To5Row> Table4 {
			get; set;
		}

		public List<D8Table2To5Row> Table5 {
			get; set;
		}

		public List<D8Table6Row> Table6 {
			get; set;
		}

		/// <summary>
		/// Ordered by report column, not by property declaration. Column 3 is CityAll, columns 4 to
		/// 7 are CityEn, CityFr, CityDe and CityOther, column 8 is NonCityAll, and so on up to
		/// column 12, NonCityOther.
		/// </summary>
		private readonly IList<Func<D8Table1Row, decimal>> table1Getter = new List<Func<D8Table1Row, decimal>> {
			t => t.CityAll, t => t.CityEn, t => t.CityFr, t => t.CityDe, t => t.CityOther,
			t => t.NonCityAll, t => t.NonCityEn, t => t.NonCityFr, t => t.NonCityDe, t => t.NonCityOther
		};

		/// <summary>
		/// Shared by tables 2 to 5: column 3 is QuantOu, column 7 is QuantClassAll and column 11 is
		/// QuantStudentAll.
		/// </summary>
		private readonly IList<Func<D8Table2To5Row, decimal>> table2to5Getter = new List<Func<D8Table2To5Row, decimal>> {
			t => t.QuantOu, t => t.QuantClass1_4, t => t.QuantClass5_9, t => t.QuantClass10_12, t => t.QuantClassAll,
			t => t.QuantStudent1_4, t => t.QuantStudent5_9, t => t.QuantStudent10_12, t => t.QuantStudentAll
		};

		/// <summary>
		/// Columns 3 to 5 map to OuCount, ClassesCount and StudentsCount.
		/// </summary>
		private readonly IList<Func<D8Table6Row, decimal>> table6Getter = new List<Func<D8Table6Row, decimal>> {
			t => t.OuCount, t => t.ClassesCount, t => t.StudentsCount
		};
		/// <summary>
		/// Rows are 1-based and columns start at 3. For example, part "6", row 2, column 4 reads
		/// Table6[1].ClassesCount. A part outside "1" to "6", or a column below 3, throws
		/// ArgumentException. A column past the getter list or a row past the table throws from the
		/// list indexer.
		/// </summary>
		public decimal GetValue(string part, int row, int column) {
			if (column > 2) {
				switch (part) {
					case "1":
						return table1Getter[column - 3](Table1[row - 1]);
					case "2":
						return table2to5Getter[column - 3](Table2[row - 1]);
					case "3":
						return table2to5Getter[column - 3](Table3[row - 1]);
					case "4":
						return table2to5Getter[column - 3](Table4[row - 1]);
					case "5":
						return table2to5Getter[column - 3](Table5[row - 1]);
					case "6":
						return table6Getter[column - 3](Table6[row - 1]);
				}
			}
			throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
		}

		/// <summary>
		/// No string-addressed cells exist for this report, so every call throws.
		/// </summary>
		public decimal GetValue(string part, string row, string column) {
			throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена", part, row, column));
		}
	}

	[Serializable]
	public class D8Table1Row {
		public string Caption {
			get; set;
		}

		public string NumRow {
			get; set;
		}

		public int CityEn {
			get; set;
		}

		public int CityFr {
			get; set;
		}

		public int CityDe {
			get; set;
		}

		public int CityOther {
			get; set;
		}

		public int NonCityEn {
			get; set;
		}

		public int NonCityFr {
			get; set;
		}

		public int NonCityDe {
			get; set;
		}

		public int NonCityOther {
			get; set;
		}

		public int NonCityAll {
			get; set;
		}

		public int CityAll {
			get; set;
		}

		public D8Table1Row() {
		}

		public D8Table1Row(string caption, string numRow) {
			Caption = caption;
			NumRow = numRow;
		}

		/// <summary>
		/// Only NumRow and Caption must match. Each count, CityAll and NonCityAll included, is
		/// added as stored rather than recomputed from the language columns.
		/// </summary>
		public static D8Table1Row operator +(D8Table1Row first, D8Table1Row second) {
			if (first == null) {
				throw new ArgumentNullException("first");
			}
			if (second == null) {
				throw new ArgumentNullException("second");
			}
			if (first.NumRow != second.NumRow || first.Caption != second.Caption) {
				throw new ArgumentException("Сложение разных D8Table1Row");
			}
			return new D8Table1Row {
				NumRow = first.NumRow,
				Caption = first.Caption,
				CityAll = first.CityAll + second.CityAll,
				CityDe = first.CityDe + second.CityDe,
				CityEn = first.CityEn + second.CityEn,
				CityFr = first.CityFr + second.CityFr,
				CityOther = first.CityOther + second.CityOther,
				NonCityAll = first.NonCityAll + second.NonCityAll,
				NonCityDe = first.NonCityDe + second.NonCityDe,
				NonCityEn = first.NonCityEn + second.NonCityEn,
				NonCityFr = first.NonCityFr + second.NonCityFr,
				NonCityOther = first.NonCityOther + second.NonCityOther
			};
		}
	}

	[Serializable]
	public class D8Table2To5Row {
		public String Name {
			get; set;
		}

		public string NumRow {
			get; set;
		}

		public long QuantOu {
			get; set;
		}

		public long QuantClass1_4 {
			get; set;
		}

		public long QuantClass5_9 {
			get; set;
		}

		public long QuantClass10_12 {
			get; set;
		}

		public long QuantClassAll {
			get; set;
		}

		public long QuantStudent1_4 {
			get; set;
		}

		public long QuantStudent5_9 {
			get; set;
		}

		public long QuantStudent10_12 {
			get; set;
		}

		public long QuantStudentAll {
			get; set;
		}

		public D8Table2To5Row() {
		}

		public D8Table2To5Row(string name, string numRow) {
			Name = name;
			NumRow = numRow;
		}

		/// <summary>
		/// Same rule as table 1: rows must share NumRow and Name, and the All columns are added
		/// like any other. For example, QuantClassAll values of 4 and 6 give 10.
		/// </summary>
		public static D8Table2To5Row operator +(D8Table2To5Row first, D8Table2To5Row second) {
			if (first == null) {
				throw new ArgumentNullException("first");
			}
			if (second == null) {
				throw new ArgumentNullException("second");
			}
			if (first.NumRow != second.NumRow || first.Name != second.Name) {
				throw new ArgumentException("Сложение разных D8Table2To5Row");
			}
			return new D8Table2To5Row {
				NumRow = first.NumRow,
				Name = first.Name,
				QuantClass1_4 = first.QuantClass1_4 + second.QuantClass1_4,
				QuantClass5_9 = first.QuantClass5_9 + second.QuantClass5_9,
				QuantClass10_12 = first.QuantClass10_12 + second.QuantClass10_12,
				QuantClassAll = first.QuantClassAll + second.QuantClassAll,
				QuantStudent1_4 = first.QuantStudent1_4 + second.QuantStudent1_4,
				QuantStudent5_9 = first.QuantStudent5_9 + second.QuantStudent5_9,
				QuantStudent10_12 = first.QuantStudent10_12 + second.QuantStudent10_12,
				QuantStudentAll = first.QuantStudentAll + second.QuantStudentAll,
				QuantOu = first.QuantOu + second.QuantOu
			};
		}
	}
}
