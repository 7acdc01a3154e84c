/*
 * Describes one conflicting lesson with its chosen solution, candidate variants and related marks,
 * plus text for display. Equality and hashing follow only Lesson, so instances with the same
 * lesson but different solutions or flags count as the same entry.
 */
using System.Collections.Generic;

namespace Contracts.DTO.ProverimCom
{
    [System.Serializable]
    public class ConflictingLesson : System.IEquatable<ConflictingLesson>
    {
        public string LessonText => Lesson?.ToString() ?? System.String.Empty;
        /// <summary>
        /// Ignore takes precedence over Solution, so the fixed label appears even when a solution
        /// exists. Otherwise a missing solution gives an empty string.
        /// </summary>
        public string SolutionText => Ignore ? "Игнорировать" : Solution?.ToString() ?? System.String.Empty;
        public string ApplyToAllText => ApplyToAll ? "Применено ко всем" : System.String.Empty;

        public LessonVariant Lesson { get; set; }
        public LessonVariant Solution { get; set; }
        public string Conflict { get; set; }
        public bool Ignore { get; set; }
        public bool ApplyToAll { get; set; }

        public IList<LessonVariant> Variants { get; set; }
        public IList<ConflictingMark> Marks { get; set; }


        public bool Equals(ConflictingLesson obj)
        {
            if (System.Object.ReferenceEquals(null, obj)) return false;
            if (System.Object.ReferenceEquals(this, obj)) return true;
            return System.Object.Equals(obj.Lesson, Lesson);
        }

        public override bool Equals(object obj)
        {
            if (System.Object.ReferenceEquals(null, obj)) return false;
            if (System.Object.ReferenceEquals(this, obj)) return true;
            // An exact type check, so an instance of a derived class never equals a
            // ConflictingLesson here.
            if (obj.GetType() != typeof(ConflictingLesson)) return false;
            return Equals((ConflictingLesson)obj);
        }

        /// <summary>
        /// The hash follows Lesson to match Equals, so Lesson should stay unchanged while the
        /// object is in a hashed collection. A null lesson hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Lesson?.GetHashCode() ?? 0;
        }


        public static bool operator ==(ConflictingLesson left, ConflictingLesson right)
        {
            return System.Object.Equals(left, right);
        }

        public static bool operator !=(ConflictingLesson left, ConflictingLesson right)
        {
            return !System.Object.Equals(left, right);
        }
    }
}
