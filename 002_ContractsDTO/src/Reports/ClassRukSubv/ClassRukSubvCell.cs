/*
 * Holds one report cell as two text values, NumberOfStudents and NumberOfClassMasters, with value
 * equality over both. A new cell starts with a single space in each field instead of null. Equals
 * and GetHashCode use the same two fields, so equal cells hash alike.
 */
using System;

namespace Contracts.DTO.Reports.ClassRukSubv
{
    [Serializable]
    public class ClassRukSubvCell
    {
        /// <summary>
        /// Число учеников в классе. 
        /// </summary>
        public string NumberOfStudents { get; set; }

        /// <summary>
        /// Число классных руководителей в классе
        /// </summary>
        public string NumberOfClassMasters { get; set; }

        public ClassRukSubvCell()
        {
            NumberOfStudents = " ";
            NumberOfClassMasters = " ";
        }

        public bool Equals(ClassRukSubvCell obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The static object.Equals handles nulls, so two null fields count as equal and a null
            // never equals a string.
            return Equals(obj.NumberOfStudents, NumberOfStudents) && Equals(obj.NumberOfClassMasters, NumberOfClassMasters);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means an instance of a derived class never equals a
            // ClassRukSubvCell.
            if (obj.GetType() != typeof (ClassRukSubvCell)) return false;
            return Equals((ClassRukSubvCell) obj);
        }

        public override int GetHashCode()
        {
            var result = NumberOfStudents != null ? NumberOfStudents.GetHashCode() : 0;
            // Hashes the same two fields that Equals compares, and a null field contributes 0.
            result = (result*397) ^ (NumberOfClassMasters != null ? NumberOfClassMasters.GetHashCode() : 0);
            return result;
        }

        /// <summary>
        /// This field is public, static and mutable, so all cells share one value that any caller
        /// can change; it starts at -1.
        /// </summary>
        public static int NumberOfStudentsIsString = -1;
    }
}
