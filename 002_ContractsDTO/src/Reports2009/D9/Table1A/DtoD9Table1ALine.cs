/*
 * Represents one row of D9 table 1A, with pupil counts per class in the Class array and several
 * other counts, each paired with a Needed flag. A count whose flag is false displays "X" and is
 * left out when AddLine merges lines. TotalStudying is computed rather than stored, so it follows
 * any change to the class counts.
 */
using System;

namespace Contracts.DTO.Reports2009.D9.Table1A
{
	using Contracts.DTO.Reports.OSH1.AbstractReport;
	using System.Linq;

	[Serializable]
	public class DtoD9Table1ALine : ReportLine
	{
		#region Поля
		/// <summary>
		/// Index 0 is the preparatory class and indexes 1–12 are classes 1–12, each wrapped by a
		/// property. The array must keep 13 entries or those properties throw.
		/// </summary>
		public long[] Class = new long[13];


		public bool MentallyRetardedNeeded = true;
		public bool OrphansNeeded = true;
		public bool PrihodStudyingNeeded = true;
		public bool InvalidsNeeded = true;
		public bool TotalGraduatedNeeded = true;
		public bool StudyingInInternatNeeded = true;

		public long mentallyRetarded;
		public long totalGraduated;
		public long invalids;
		public long studyingInInternat;
		public long orphans;
		public long prihodStudying;
		#endregion

		#region Свойства

		/// <summary>
		/// Sums all 13 entries, including the preparatory class. Example: PrepareClass 2, Class1
		/// 25, Class2 23 and the rest 0 gives 50.
		/// </summary>
		public long TotalStudying
		{
			get { return Class.Sum(t => t); }
		}

		public string MentallyRetarded
		{
			get
			{
				if (!MentallyRetardedNeeded)
					return "X";
				return mentallyRetarded.ToString();
			}
			// Text that fails to parse stores 0, and that includes the "X" the getter shows.
			set { long.TryParse(value, out mentallyRetarded); }
		}


		public long PrepareClass
		{
			get
			{
				return Class[0];
			}
			set
			{
				Class[0] = value;
			}
		}
		public long Class1
		{
			get
			{
				return Class[1];
			}
			set
			{
				Class[1] = value;
			}
		}
		public long Class2
		{
			get
			{
				return Class[2];
			}
			set
			{
				Class[2] = value;
			}
		}
		public long Class3
		{
			get
			{
				return Class[3];
			}
			set
			{
				Class[3] = value;
			}
		}
		public long Class4
		{
			get
			{
				return Class[4];
			}
			set
			{
				Class[4] = value;
			}
		}
		public long Class5
		{
			get
			{
				return Class[5];
			}
			set
			{
				Class[5] = value;
			}
		}
		public long Class6
		{
			get
			{
				return Class[6];
			}
			set
			{
				Class[6] = value;
			}
		}
		public long Class7
		{
			get
			{
				return Class[7];
			}
			set
			{
				Class[7] = value;
			}
		}
		public long Class8
		{
			get
			{
				return Class[8];
			}
			set
			{
				Class[8] = value;
			}
		}
		public long Class9
		{
			get
			{
				return Class[9];
			}
			set
			{
				Class[9] = value;
			}
		}
		public long Class10
		{
			get
			{
				return Class[10];
			}
			set
			{
				Class[10] = value;
			}
		}
		public long Class11
		{
			get
			{
				return Class[11];
			}
			set
			{
				Class[11] = value;
			}
		}
		public long Class12
		{
			get
			{
				return Class[12];
			}
			set
			{
				Class[12] = value;
			}
		}

		public string TotalGraduated
		{
			get
			{
				if (!TotalGraduatedNeeded)
					return "X";
				return totalGraduated.ToString();
			}
			set { long.TryParse(value, out totalGraduated); }
		}

		public string Invalids
		{
			get
			{
				if (!InvalidsNeeded)
					return "X";
				return invalids.ToString();
			}
			set { long.TryParse(value, out invalids); }
		}

		public string StudyingInInternat
		{
			get
			{
				if (!StudyingInInternatNeeded)
					return "X";
				return studyingInInternat.ToString();
			}
			set { long.TryParse(value, out studyingInInternat); }
		}


		public string Orphans
		{
			get
			{
				if (!OrphansNeeded)
					return "X";
				return orphans.ToString();
			}
			set { long.TryParse(value, out orphans); }
		}

		public string PrihodStudying
		{
			get
			{
				if (!PrihodStudyingNeeded)
					return "X";
				return prihodStudying.ToString();

			}
			set { long.TryParse(value, out prihodStudying); }
		}

		public string LineNumber { get; set; }

		public string Name
		{
			get; set;
		}

		#endregion

		#region Конструкторы

		public DtoD9Table1ALine()
		{
		}

		public DtoD9Table1ALine(string name, string lineNum)
		{
			LineNumber = lineNum;
			Name = name;
		}

		#endregion

		#region Методы
		/// <summary>
		/// Merges line into this one in place. Class counts are always added through their
		/// properties, which write into Class, so TotalStudying follows. Every other count is added
		/// only when both this line and line have its Needed flag set. Example: orphans 3 plus 2
		/// gives 5, but if either OrphansNeeded is false this line keeps 3. Always returns true.
		/// </summary>
		public virtual bool AddLine(DtoD9Table1ALine line)
		{
			
			if (MentallyRetardedNeeded && line.MentallyRetardedNeeded)
				mentallyRetarded += line.mentallyRetarded;

			PrepareClass += line.PrepareClass;
			Class1 += line.Class1;
			Class2 += line.Class2;
			Class3 += line.Class3;
			Class4 += line.Class4;
			Class5 += line.Class5;
			Class6 += line.Class6;
			Class7 += line.Class7;
			Class8 += line.Class8;
			Class9 += line.Class9;
			Class10 += line.Class10;
			Class11 += line.Class11;
			Class12 += line.Class12;
			if (TotalGraduatedNeeded && line.TotalGraduatedNeeded)
				totalGraduated += line.totalGraduated;

			if (InvalidsNeeded && line.InvalidsNeeded)
				invalids += line.invalids;

			if (StudyingInInternatNeeded && line.StudyingInInternatNeeded)
				studyingInInternat += line.studyingInInternat;
			if (OrphansNeeded && line.OrphansNeeded)
				orphans += line.orphans;
			if (PrihodStudyingNeeded && line.PrihodStudyingNeeded)
				prihodStudying += line.prihodStudying;
			return true;

		}
		#endregion
	}
}
