/*
 * A D9 table 2 line with two double-valued counts, AllOu and OrphanOu. The + operator combines two
 * lines into a new one when both share Name and LineNumber.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.D9.Table2
{
	[Serializable]
	public class D9Table2Line : ReportLine
	{
		#region Properties

		public string Name { get; set; }
		public string LineNumber { get; set; }
		public double AllOu { get; set; }
		public double OrphanOu { get; set; }

		#endregion
		#region Methods

		public static D9Table2Line operator +(D9Table2Line first, D9Table2Line second)
		{
			if (first == null)
				throw new ArgumentNullException("first");
			if (second == null)
				throw new ArgumentNullException("second");
			// Null operands are rejected first. Mismatched names or numbers then throw rather than
			// merge unrelated lines.
			if (first.Name != second.Name ||
				first.LineNumber != second.LineNumber)
				throw new ArgumentException("Сложение разных D9Table2Line");
			// Each value is summed: AllOu 1.5 and 2 give 3.5.
			return new D9Table2Line
			       	{
			       		LineNumber = first.LineNumber,
			       		Name = first.Name,
			       		OrphanOu = first.OrphanOu + second.OrphanOu,
			       		AllOu = first.AllOu + second.AllOu,
			       	};
		}

		#endregion
	}
}
