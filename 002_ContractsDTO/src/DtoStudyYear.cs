/*
 * Describes a study year by its number, display text and date range.
 */
using System;
using Contracts.Utils;

namespace Contracts.DTO
{
	/// <summary>
	/// Учебный год
	/// </summary>
	[Serializable]
	public class DtoStudyYear : DtoIdentified
	{
		public int Number { get; set; }

		public string YearText { get; set; }

		public DateTime BeginDate { get; set; }

		public DateTime EndDate { get; set; }

		/// <summary>
		/// This constructor chains to the (id, year) one, so YearText is derived from the number
		/// before the dates are set.
		/// </summary>
		public DtoStudyYear(long id, int number, DateTime beginDateStudyYear, DateTime endDateStudyYear)
			: this(id, number)
		{
			BeginDate = beginDateStudyYear;
			EndDate = endDateStudyYear;
		}

		/// <summary>
		/// Number stays 0 here, and GosReportDate then passes 0 on.
		/// </summary>
		public DtoStudyYear(long id, string yearText)
			: base(id)
		{
			YearText = yearText;
		}

		/// <summary>
		/// The text is built from the number, so a year N gives "N/N+1", e.g. 10 gives "10/11".
		/// </summary>
		public DtoStudyYear(long id, int year)
			: base(id)
		{
			YearText = string.Format("{0}/{1}", year, year + 1);
			Number = year;
		}
		public DtoStudyYear()
		{
		}

		/// <summary>
		/// Returns null for an instance made with the parameterless constructor.
		/// </summary>
		public override string ToString()
		{
			return YearText;
		}

		public DateTime GosReportDate
		{
			get { return Utils.Utils.GosReportDate(Number); }
		}
	}
}
