/*
 * Represents one row of D9 table 2 with two double values, AllOu and OrphanOu; the + operator
 * merges two matching rows into a new one.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports2009.D9.Table2
{
	[Serializable]
	public class DtoD9Table2Line : ReportLine
	{
		public string Name
		{
			get; set;
		}
		public string LineNumber
		{
			get; set;
		}
		public double AllOu
		{
			get; set;
		}
		public double OrphanOu
		{
			get; set;
		}

		/// <summary>
		/// Both operands must be non-null and carry the same Name and LineNumber, otherwise it
		/// throws. It returns a new line and leaves both operands unchanged. Example: AllOu 2 and 3
		/// give 5.
		/// </summary>
		public static DtoD9Table2Line operator +(DtoD9Table2Line first, DtoD9Table2Line second)
		{
			if (first == null)
				throw new ArgumentNullException("first");
			if (second == null)
				throw new ArgumentNullException("second");

			if (first.Name != second.Name || first.LineNumber != second.LineNumber)
				throw new ArgumentException("Сложение разных D9Table2Line");
			return new DtoD9Table2Line()
			{
				LineNumber = first.LineNumber,
				Name = first.Name,
				OrphanOu = first.OrphanOu + second.OrphanOu,
				AllOu = first.AllOu + second.AllOu
			};
		}
	}
}
