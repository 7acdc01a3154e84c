/*
 * Describes one row of a students-in-class report and the report object that carries those rows.
 * Each StudentsInClassInfo names a class, a teacher and a student, and keeps extra text in an
 * AddInfo array. The AddInfo1 to AddInfo5 properties read that array by 1-based position through
 * GetInfo. Equality and hashing use only the three names.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.Reports.StudentsInClass
{
    [Serializable]
    public class StudentsInClassInfo
    {
        public string SchoolClass { get; set; }
        public string TeacherFio { get; set; }
        public string StudentFio { get; set; }
        public string[] AddInfo { get; set; }

        public string AddInfo1
        {
            get { return GetInfo(1); }
        }

        public string AddInfo2
        {
            get { return GetInfo(2); }
        }

        public string AddInfo3
        {
            get { return GetInfo(3); }
        }

        public string AddInfo4
        {
            get { return GetInfo(4); }
        }

        public string AddInfo5
        {
            get { return GetInfo(5); }
        }

        /// <summary>
        /// Maps a 1-based position to an array index, so pos 2 reads AddInfo[1]. A null array, or
        /// one shorter than pos, yields an empty string instead of throwing: with three entries,
        /// AddInfo4 and AddInfo5 return "".
        /// </summary>
        private string GetInfo(int pos)
        {
            if (AddInfo == null || AddInfo.Length < pos)
                return string.Empty;
            return AddInfo[pos-1];
        }

        #region Сравнение

        /// <summary>
        /// Two rows match when class, teacher and student names are all equal. AddInfo is ignored,
        /// so rows that differ only in extra text count as the same row.
        /// </summary>
        public bool Equals(StudentsInClassInfo other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other.SchoolClass, SchoolClass) && Equals(other.TeacherFio, TeacherFio) && Equals(other.StudentFio, StudentFio);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof (StudentsInClassInfo)) return false;
            return Equals((StudentsInClassInfo) obj);
        }

        /// <summary>
        /// Mixes the same three names that Equals compares, with a null name contributing 0, so
        /// equal rows always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int result = (SchoolClass != null ? SchoolClass.GetHashCode() : 0);
                result = (result*397) ^ (TeacherFio != null ? TeacherFio.GetHashCode() : 0);
                result = (result*397) ^ (StudentFio != null ? StudentFio.GetHashCode() : 0);
                return result;
            }
        }
        #endregion
    }

    [Serializable]
    public class StudentsInClassReportData : DtoReport
    {
        public IList<StudentsInClassInfo> Table { get; set; }

        public override ReportType ReportType { get; set; }
    }
}
