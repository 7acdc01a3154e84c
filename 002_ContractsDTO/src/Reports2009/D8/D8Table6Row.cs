/*
 * A D8 table 6 row of organisation, class and student counts. Sum builds a labelled total row from
 * a set of rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Contracts.DTO.Reports2009.D8
{
	[Serializable]
	public class D8Table6Row
	{
		#region Properties

		public string Text { get; set; }
		public string RowNum { get; set; }
		public Int64 OuCount { get; set; }
		public Int64 ClassesCount { get; set; }
		public Int64 StudentsCount { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Enumerates rows once per count, and an empty set gives zeros. Rows with StudentsCount 20
		/// and 30 give 50. LINQ Sum throws on a null sequence and throws OverflowException when a
		/// long total overflows.
		/// </summary>
		public static D8Table6Row Sum(string text, string rowNum, IEnumerable<D8Table6Row> rows)
		{
			return new D8Table6Row
			       	{
			       		Text = text,
			       		RowNum = rowNum,
			       		OuCount = rows.Sum(t => t.OuCount),
			       		ClassesCount = rows.Sum(t => t.ClassesCount),
			       		StudentsCount = rows.Sum(t => t.StudentsCount)
			       	};
		}
		#endregion
	}
}
