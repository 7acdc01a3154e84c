/*
 * A D9 table 1 line with counts of schools, internats, groups, medical staff, eleventh-grade
 * classes and teachers. Every count except teachers has a Has flag. When a flag is cleared, its
 * string property shows "X" and AddLine leaves that count unchanged. Lines are merged by calling
 * AddLine on a total line once for each source line.
 */
using System;
using Contracts.DTO.Reports.OSH1.AbstractReport;

namespace Contracts.DTO.Reports.D9.Table1
{
	[Serializable]
	public class D9Table1Line:ReportLine
	{
		#region Fields

		public Int64 schoolNumber = 0;
		public Int64 internats = 0;
		public Int64 groups = 0;
		public Int64 totalDoctors = 0;
		public Int64 doctorsInStaff = 0;
		public Int64 totalNurses = 0;
		public Int64 nursesInStaff = 0;
		public Int64 number11Classes = 0;
		public Int64 teachers = 0;//количество педагогических работников

		/// <summary>
		/// Every flag starts true. A caller clears one to mark that cell as not applicable for this
		/// line.
		/// </summary>
		public bool HasTotalDoctors = true;
		public bool HasNursesInStaff = true;
		public bool HasTotalNurses = true;
		public bool HasDoctorsInStaff = true;
		public bool HasInternats = true;
		public bool HasGroups = true;
		public bool HasNumber11Classes = true;
		public bool HasSchoolNumber = true;
		#endregion

		#region Constructors

		public D9Table1Line()
		{
		}

		public D9Table1Line(string name, string lineNumber)
		{
			Name = name;
			LineNumber = lineNumber;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Only this line's flags are read, not the argument's, so a source value is added even
		/// when its own flag is cleared. For example, totalDoctors 5 plus a line with 3 gives 8.
		/// Returns true on every path.
		/// </summary>
		public bool AddLine(D9Table1Line line)
		{
			if (HasTotalDoctors)
				totalDoctors += line.totalDoctors;
			if (HasNursesInStaff)
				nursesInStaff += line.nursesInStaff;
			if (HasInternats)
				internats += line.internats;
			if (HasGroups)
				groups += line.groups;
			if (HasTotalNurses)
				totalNurses += line.totalNurses;
			if (HasDoctorsInStaff)
				doctorsInStaff += line.doctorsInStaff;
			if (HasNumber11Classes)
				number11Classes += line.number11Classes;
			if (HasSchoolNumber)
				schoolNumber += line.schoolNumber;


			// Teachers has no flag, so it is always accumulated.
			teachers += line.teachers;
			return true;
		}

		#endregion

		#region Properties

		public string LineNumber { get; set; }
		public string Name { get; set; }
		public string SchoolNumber
		{
			get
			{
				if (HasSchoolNumber)
					return schoolNumber.ToString();
				return "X";
			}
			// TryParse writes 0 when the text is not a whole number, so "abc" or "" resets the
			// count to 0. The value is stored even while HasSchoolNumber is false.
			set { Int64.TryParse(value, out schoolNumber); }
		}

		/// <summary>
		/// Virtual, so a derived line can change how teachers is shown or read.
		/// </summary>
		public virtual string Teachers
		{
			get { return teachers.ToString(); }
			// Unlike the other setters, Parse throws on bad or null text and leaves teachers
			// unchanged.
			set { teachers = Int64.Parse(value); }
		}

		public string TotalDoctors
		{
			get
			{
				// With totalDoctors 12 the getter returns "12". After HasTotalDoctors is set to
				// false it returns "X", while the field still holds 12.
				if (HasTotalDoctors)
					return totalDoctors.ToString();
				return "X";
			}
			set { Int64.TryParse(value, out totalDoctors); }
		}

		public string DoctorsInStaff
		{
			get
			{
				if (HasDoctorsInStaff)
					return doctorsInStaff.ToString();
				return "X";
			}
			set { Int64.TryParse(value, out doctorsInStaff); }
		}

		public string TotalNurses
		{
			get
			{
				if (HasTotalNurses)
					return totalNurses.ToString();
				return "X";
			}
			set { Int64.TryParse(value, out totalNurses); }
		}

		public string NursesInStaff
		{
			get
			{
				if (HasNursesInStaff)
					return nursesInStaff.ToString();
				return "X";
			}
			set { Int64.TryParse(value, out nursesInStaff); }
		}

		public string Number11Classes
		{
			get
			{
				if (HasNumber11Classes)
					return number11Classes.ToString();
				return "X";
			}
			set { Int64.TryParse(value, out number11Classes); }
		}

		public string Internats
		{
			get
			{
				if (HasInternats)
					return internats.ToString();
				return "X";
			}
			set { Int64.TryParse(value, out internats); }
		}

		public string Groups
		{
			get
			{
				if (HasGroups)
					return groups.ToString();
				return "X";
			}
			set { Int64.TryParse(value, out groups); }
		}

	    #endregion
	}
}
