/*
 * Represents one row of D9 table 1, with counts stored as public long fields and exposed as string
 * properties for display and entry. Each Has flag marks whether a cell applies. A cell whose flag
 * is false displays "X" and is skipped when AddLine merges another line into this one, which is
 * how totals are accumulated.
 */
using System;

namespace Contracts.DTO.Reports2009.D9.Table1
{
	using Contracts.DTO.Reports.OSH1.AbstractReport;

	[Serializable]
	public class DtoD9Table1Line : ReportLine
	{
		#region Поля
		/// <summary>
		/// All flags default to true. AddLine checks only this line's flags, not those of the line
		/// being added.
		/// </summary>
		public bool HasTotalDoctors = true;
		public bool HasNursesInStaff = true;
		public bool HasTotalNurses = true;
		public bool HasDoctorsInStaff = true;
		public bool HasInternats = true;
		public bool HasGroups = true;
		public bool HasNumber11Classes = true;
		public bool HasSchoolNumber = true;

		public long schoolNumber;
		public long internats;
		public long groups;
		public long totalDoctors;
		public long doctorsInStaff;
		public long totalNurses;
		public long nursesInStaff;
		public long number11Classes;
		public long teachers;

		#endregion

		#region Методы
		/// <summary>
		/// Adds each applicable count of line into this line in place, and teachers, which has no
		/// flag, is always added. Example: schoolNumber 4 plus 3 gives 7, but stays 4 when
		/// HasSchoolNumber is false. Always returns true.
		/// </summary>
		public bool AddLine(DtoD9Table1Line line)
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
			teachers += line.teachers;
			return true;
		}

		#endregion

		#region Свойства
		public string LineNumber { get; set; }

		public string Name
		{
			get; set;
		}

		public string SchoolNumber
		{
			get
			{
				if (HasSchoolNumber)
					return schoolNumber.ToString();

				return "X";
			}
			// long.TryParse sets the field to 0 when the text does not parse, so writing back a
			// displayed "X" or blank text stores 0.
			set { long.TryParse(value, out schoolNumber); }
		}

		public virtual string Teachers
		{
			get { return teachers.ToString(); }
			// Unlike the other setters, long.Parse throws FormatException on text that is not a
			// number.
			set { teachers = long.Parse(value); }
		}

		public string TotalDoctors
		{
			get
			{
				if (HasTotalDoctors)
					return totalDoctors.ToString();

				return "X";
			}
			set { long.TryParse(value, out totalDoctors); }
		}

		public string DoctorsInStaff
		{
			get
			{
				if (HasDoctorsInStaff)
					return doctorsInStaff.ToString();

				return "X";
			}
			set { long.TryParse(value, out doctorsInStaff); }
		}

		public string TotalNurses
		{
			get
			{
				if (HasTotalNurses)
					return totalNurses.ToString();

				return "X";
			}
			set { long.TryParse(value, out totalNurses); }
		}

		public string NursesInStaff
		{
			get
			{
				if (HasNursesInStaff)
					return nursesInStaff.ToString();

				return "X";
			}
			set { long.TryParse(value, out nursesInStaff); }
		}

		public string Number11Classes
		{
			get
			{
				if (HasNumber11Classes)
					return number11Classes.ToString();

				return "X";
			}
			set { long.TryParse(value, out number11Classes); }
		}

		public string Internats
		{
			get
			{
				if (HasInternats)
					return internats.ToString();

				return "X";
			}
			set { long.TryParse(value, out internats); }
		}

		public string Groups
		{
			get
			{
				if (HasGroups)
					return groups.ToString();

				return "X";
			}
			set { long.TryParse(value, out groups); }
		}
		#endregion

		#region Конструкторы

		public DtoD9Table1Line() {}

		public DtoD9Table1Line(string name, string lineNumber)
		{
			Name = name;
			LineNumber = lineNumber;
		}

		#endregion
	}
}
