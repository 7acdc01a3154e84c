/*
 * Holds one row of the D6 report: a title, a number and six integer columns, Col3 to Col8. An
 * operator merges two copies of the same row.
 */
namespace Contracts.DTO.Reports2009.D6 {
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Для разделов 2,3,4,5,6,7,8 и нижней части таблицы 1
	/// </summary>
	[Serializable]
	public class DtoD6TableLine2 {
		public string Title { get; set; }
		public string Number { get; set; }
		public int Col3 { get; set; }
		public int Col4 { get; set; }
		public int Col5 { get; set; }
		public int Col6 { get; set; }
		public int Col7 { get; set; }
		public int Col8 { get; set; }

		public static DtoD6TableLine2 operator +(DtoD6TableLine2 first, DtoD6TableLine2 second) {
			if (first == null) {
				throw new ArgumentNullException("first");
			}
			if (second == null) {
				throw new ArgumentNullException("second");
			}
			// Rows must match on both Number and Title, so sums are taken row by row. For example,
			// Col3 values of 5 and 7 give a new row with Col3 = 12, keeping the shared Number and
			// Title.
			if (first.Number != second.Number || first.Title != second.Title) {
				throw new ArgumentException("Сложение разных D6TableLine2");
			}
			return new DtoD6TableLine2 {
				Number = first.Number,
				Title = first.Title,
				Col3 = first.Col3 + second.Col3,
				Col4 = first.Col4 + second.Col4,
				Col5 = first.Col5 + second.Col5,
				Col6 = first.Col6 + second.Col6,
				Col7 = first.Col7 + second.Col7,
				Col8 = first.Col8 + second.Col8
			};
		}
	}
}
