/*
 * A D9 table 1A line: pupil counts per grade, from a preparatory class through class 12, plus
 * group counts such as mentallyRetarded, orphans and invalids. The grade counts live in one
 * 13-slot array that the named Class properties index into, and TotalStudying sums that array.
 * Each group count has a Needed flag. The flag makes the string property show "X" and gates
 * AddLine, which merges another line into this one.
 */
using System;
using System.Linq;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.D9.Table1A
{
	[Serializable]
	public class D9Table1ALine : ReportLine
	{
		#region Properties

		public string LineNumber { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// Includes the preparatory slot: PrepareClass 2, Class1 25, Class2 24 and all other slots
		/// 0 give 51.
		/// </summary>
		public Int64 TotalStudying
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
			// A failed parse stores 0. The value is kept even while MentallyRetardedNeeded is
			// false.
			set { Int64.TryParse(value, out mentallyRetarded); }
		}

		/// <summary>
		/// Slot 0 is the preparatory class. Slots 1 to 12 map to Class1 through Class12 by the same
		/// index.
		/// </summary>
		public Int64 PrepareClass { get { return Class[0]; } set { Class[0] = value; } }

		public Int64 Class1 { get { return Class[1]; } set { Class[1] = value; } }
		public Int64 Class2 { get { return Class[2]; } set { Class[2] = value; } }
		public Int64 Class3 { get { return Class[3]; } set { Class[3] = value; } }
		public Int64 Class4 { get { return Class[4]; } set { Class[4] = value; } }
		public Int64 Class5 { get { return Class[5]; } set { Class[5] = value; } }
		public Int64 Class6 { get { return Class[6]; } set { Class[6] = value; } }
		public Int64 Class7 { get { return Class[7]; } set { Class[7] = value; } }
		public Int64 Class8 { get { return Class[8]; } set { Class[8] = value; } }
		public Int64 Class9 { get { return Class[9]; } set { Class[9] = value; } }
		public Int64 Class10 { get { return Class[10]; } set { Class[10] = value; } }
		public Int64 Class11 { get { return Class[11]; } set { Class[11] = value; } }
		public Int64 Class12 { get { return Class[12]; } set { Class[12] = value; } }


		public string TotalGraduated
		{
			get
			{
				if (!TotalGraduatedNeeded)
					return "X";
				return totalGraduated.ToString();
			}
			set { Int64.TryParse(value, out totalGraduated); }
		}

		public string Invalids
		{
			get
			{
				if (!InvalidsNeeded)
					return "X";
				return invalids.ToString();
			}
			set { Int64.TryParse(value, out invalids); }
		}

		public string StudyingInInternat
		{
			get
			{
				if (!StudyingInInternatNeeded)
					return "X";
				return studyingInInternat.ToString();
			}
			set { Int64.TryParse(value, out studyingInInternat); }
		}

		public string Orphans
		{
			get
			{
				if (!OrphansNeeded)
					return "X";
				return orphans.ToString();
			}
			set { Int64.TryParse(value, out orphans); }
		}

		public string PrihodStudying
		{
			get
			{
				if (!PrihodStudyingNeeded)
					return "X";
				return prihodStudying.ToString();
			}
			set { Int64.TryParse(value, out prihodStudying); }
		}

		#endregion

		#region Fields

		/// <summary>
		/// Must keep 13 elements. A shorter array makes the higher Class properties throw
		/// IndexOutOfRangeException, and a null array breaks every grade property and
		/// TotalStudying.
		/// </summary>
		public Int64[] Class = new Int64[13];
		public Int64 mentallyRetarded;
		public Int64 totalGraduated;
		public Int64 invalids;
		public Int64 studyingInInternat;
		public Int64 orphans;
		public Int64 prihodStudying;

		/// <summary>
		/// Each flag starts true. Clearing it on either side of AddLine stops that group count from
		/// being added.
		/// </summary>
		public bool MentallyRetardedNeeded = true;
		public bool OrphansNeeded = true;
		public bool PrihodStudyingNeeded = true;
		public bool InvalidsNeeded = true;
		public bool TotalGraduatedNeeded = true;
		public bool StudyingInInternatNeeded = true;
		#endregion

		#region Constructors

		public D9Table1ALine()
		{
		}

		public D9Table1ALine(string name, string lineNum)
		{
			LineNumber = lineNum;
			Name = name;
		}
		#endregion

		#region Methods

		/// <summary>
		/// A group count is added only when both lines need it: orphans 4 plus 3 gives 7, but stays
		/// 4 if either OrphansNeeded is false. Grade counts are always added. Returns true on every
		/// path.
		/// </summary>
		public virtual bool AddLine(D9Table1ALine line)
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
