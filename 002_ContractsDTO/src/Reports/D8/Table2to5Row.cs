/*
 * A named, numbered row of long counts, split into organisations, classes and students by grade
 * band. The + operator sums two such rows into a new row. Rows combine only when their NumRow and
 * Name are equal, and both operands are left unchanged.
 */
using System;

namespace Contracts.DTO.Reports.D8
{
	[Serializable]
	public class Table2to5Row
	{
		#region Properties

		public string Name { get; set; }
		public string NumRow { get; set; }
		public long QuantOu { get; set; }
		public long QuantClass1_4 { get; set; }
		public long QuantClass5_9 { get; set; }
		public long QuantClass10_12 { get; set; }
		public long QuantClassAll { get; set; }
		public long QuantStudent1_4 { get; set; }
		public long QuantStudent5_9 { get; set; }
		public long QuantStudent10_12 { get; set; }
		public long QuantStudentAll { get; set; }

		#endregion

		#region Constructors

		public Table2to5Row()
		{
		}

		/// <summary>
		/// The counts start at zero. Only the identifying pair is set here, and that pair is what +
		/// later matches on.
		/// </summary>
		public Table2to5Row(string name, string numRow)
		{
			Name = name;
			NumRow = numRow;
		}

		#endregion

		#region Methods

		public static Table2to5Row operator +(Table2to5Row first, Table2to5Row second)
		{
			if (first == null)
				throw new ArgumentNullException("first");
			if (second == null)
				throw new ArgumentNullException("second");
			// Both identifiers must match by ordinal string equality, so a row with NumRow "1"
			// will not add to one with "01".
			if (first.NumRow != second.NumRow || first.Name != second.Name)
				throw new ArgumentException("Сложение разных Table1Row");
			// Each count is summed field by field: QuantOu 3 and 4 give 7. In the default
			// unchecked context a long sum that overflows wraps without error.
			return new Table2to5Row
			       	{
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

		#endregion
	}
}
