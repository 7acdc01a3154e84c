/*
 * Reads one decimal cell from nested Rik83 reports, addressed by a "part.subpart" string, a row
 * and a column. The public GetValue parses the address into zero-based indices into Data and the
 * chosen element's Value list. The private overload then maps row and column to a field: in-table
 * columns go through the two getter lists, and column 3 rows past the table give medic totals.
 * Parse failures and unmatched row/column pairs throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Reports;

namespace Contracts.DTO.Reports2009.Rik83
{
	[Serializable]
	public class DtoRik83SvodReport : DtoMuoReport, IValidableReport
	{
		public override ReportType ReportType { get; set; }

		public List<DtoRik83SvodElement> Data { get; set; }

		public decimal GetValue(string part, int row, int column)
		{
			int partNum, subPartNum;
			try
			{
				// Example: "2.1" gives [2, 1], so partNum 1 and subPartNum 0. Without a dot,
				// nums[1] throws ArgumentOutOfRangeException, which is caught below. Segments
				// after the second are ignored.
				var nums = part.Split('.').Select(t => Convert.ToInt32(t)).ToList();
				partNum = nums[0] - 1;
				subPartNum = nums[1] - 1;
			}
			catch (ArgumentOutOfRangeException)
			{
				throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена",
						part, row, column));
			}
			catch (FormatException)
			{
				throw new ArgumentException(string.Format("Раздел {0} строка {1} графа {2} не может быть возвращена",
						part, row, column));
			}
			return GetValue(partNum, subPartNum, row, column);
		}

		private decimal GetValue(int partNum, int subPartNum, int row, int column)
		{
			var selected = Data[partNum].Value[subPartNum];

			// Row arrives one-based and becomes an index into TablePart1 and TablePart2.
			row--;
			// Columns 3–14 map to tablePart1Getter indices 0–11, so column 5 returns Woman.
			if (row < selected.TablePart1.Length && column > 2)
			{
				if (column < 15)
					return tablePart1Getter[column - 3](selected.TablePart1[row]);
				// Column 15 returns EduHighProf and column 30 returns AgePensiaWoman. TablePart2
				// must hold at least as many lines as the row index needs.
				return tablePart2Getter[column - 15](selected.TablePart2[row]);
			}
			// The rows after the table are medic lines. The first is TotalMedics. With
			// Show3MedicLines the next two are Doctors and Nurses; otherwise the next three are
			// WomanMedics, Doctors and Nurses. Example: with 10 table lines, row 12 returns
			// Doctors or WomanMedics.
			if (column == 3)
			{
				if (row == selected.TablePart1.Length)
					return selected.TotalMedics;
				if (row == selected.TablePart1.Length + 1)
					return selected.Show3MedicLines ? selected.Doctors : selected.WomanMedics;
				if (row == selected.TablePart1.Length + 2)
					return selected.Show3MedicLines ? selected.Nurses : selected.Doctors;
				if (row == selected.TablePart1.Length + 3 && !selected.Show3MedicLines)
					return selected.Nurses;
			}
			throw new ArgumentException(string.Format("Раздел {0}.{1} строка {2} графа {3} не может быть возвращена",
					partNum, subPartNum, row + 1, column));
		}

		/// <summary>
		/// List order defines the columns: element i serves column i+3.
		/// </summary>
		private readonly IList<Func<DtoRik83ReportTableLinePart1, decimal>> tablePart1Getter =
			new List<Func<DtoRik83ReportTableLinePart1, decimal>>
			{
				t => t.Total,
				t => t.Vacancy,
				t => t.Woman,
				t => t.PartJob,
				t => t.FullJob,
				t => t.HasInnerSecondary,
				t => t.QualificationTop,
				t => t.Qualification1,
				t => t.Qualification2,
				t => t.QualificationNo,
				t => t.SecondaryTotal,
				t => t.SecondaryWoman
			};

		/// <summary>
		/// Element i serves column i+15, so the 16 entries cover columns 15–30.
		/// </summary>
		private readonly IList<Func<DtoRik83ReportTableLinePart2, decimal>> tablePart2Getter =
			new List<Func<DtoRik83ReportTableLinePart2, decimal>>
			{
				t => t.EduHighProf,
				t => t.EduHighProfPed,
				t => t.EduMiddleProf,
				t => t.EduMiddleProfPed,
				t => t.EduBeginProf,
				t => t.EduMiddleGeneral,
				t => t.Stazh2,
				t => t.Stazh2_5,
				t => t.Stazh5_10,
				t => t.Stazh10_20,
				t => t.Stazh20,
				t => t.Age25,
				t => t.Age25_35,
				t => t.Age35_55,
				t => t.AgePensia,
				t => t.AgePensiaWoman
			};
	}
}
