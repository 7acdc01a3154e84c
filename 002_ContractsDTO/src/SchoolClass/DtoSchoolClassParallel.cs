/*
 * Groups school classes that share one ClassTypeEx and reports their letters, including letters
 * used by more than one class. Callers fill the group by adding to the list exposed by
 * SchoolClasses. Equality and hashing depend only on the class type, so the list contents never
 * affect whether two groups are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.SchoolClass
{
    [Serializable]
    public class DtoSchoolClassParallel: IEquatable<DtoSchoolClassParallel>
    {
        private readonly ClassTypeEx classType;

        public IList<DtoNewSchoolClass> SchoolClasses
        {
            get { return schoolClasses; }
        }

        /// <summary>
        /// The field is readonly, but the list itself stays mutable through SchoolClasses.
        /// </summary>
        private readonly IList<DtoNewSchoolClass> schoolClasses = new List<DtoNewSchoolClass>();

        public DtoSchoolClassParallel(ClassTypeEx classType)
        {
            this.classType = classType;
        }

        public ClassTypeEx ClassType
        {
            get { return classType; }
        }

        public int Count
        {
            get { return schoolClasses.Count; }
        }

        public string Letters
        {
            get
            {
                var letters = new StringBuilder();

                foreach (var schoolClass in schoolClasses)
                {
                    letters.AppendFormat("{0} ", schoolClass.Letter);
                }

                // Trim drops the trailing space, e.g. letters A and B give "A B".
                return letters.ToString().Trim();
            }
        }

        public IEnumerable<string> GetSameLetters()
        {
            var sameLetters = new List<string>();

            foreach (var schoolClass1 in schoolClasses)
            foreach (var schoolClass2 in schoolClasses)
            {
                // Skipping self-comparison means the same instance added twice is not reported.
                if (!ReferenceEquals(schoolClass1, schoolClass2))
                {
                    if (schoolClass1.Letter == schoolClass2.Letter)
                    {
                        // Each matching pair is found in both loop orders, so with A, A, B the
                        // letter A is added twice and Distinct leaves one.
                        sameLetters.Add(schoolClass1.Letter);
                    }
                }
            }

            return sameLetters.Distinct();
        }

        public bool Equals(DtoSchoolClassParallel obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The static object.Equals copes with a null classType on either side.
            return Equals(obj.classType, classType);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact type, so derived instances never compare equal.
            if (obj.GetType() != typeof (DtoSchoolClassParallel)) return false;
            return Equals((DtoSchoolClassParallel) obj);
        }

        public override int GetHashCode()
        {
            return (classType != null ? classType.GetHashCode() : 0);
        }

        public static bool operator ==(DtoSchoolClassParallel left, DtoSchoolClassParallel right)
        {
            // object.Equals handles nulls before calling the override.
            return Equals(left, right);
        }

        public static bool operator !=(DtoSchoolClassParallel left, DtoSchoolClassParallel right)
        {
            return !Equals(left, right);
        }
    }
}
