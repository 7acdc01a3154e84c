/*
 * Describes one conflicting student, a list of conflicting lessons, the candidate students and the
 * chosen solution, with text for display. Equality and hashing follow only Student, the same
 * pattern as ConflictingLesson uses with Lesson.
 */
using System.Collections.Generic;
using System.Linq;

namespace Contracts.DTO.ProverimCom
{
    [System.Serializable]
    public class ConflictingStudent : System.IEquatable<ConflictingStudent>
    {
        public string ClassText => Student?.ClassText ?? System.String.Empty;
        public string StudentOnlyText => Student?.StudentText ?? System.String.Empty;
        public string StudentText => Student?.ToString() ?? System.String.Empty;
        /// <summary>
        /// Same rule as for lessons: Ignore takes precedence, otherwise this shows the solution's
        /// text or an empty string.
        /// </summary>
        public string SolutionText => Ignore ? "Игнорировать" : Solution?.ToString() ?? System.String.Empty;
        /// <summary>
        /// Counts lessons still open, meaning those with no solution that are not ignored. For
        /// example, three lessons with one solved, one ignored and one untouched give 1. A null
        /// list gives 0, and the null test goes through LessonVariant's == operator.
        /// </summary>
        public int LessonConflicts => Lessons?.Count(s => s.Solution == null && !s.Ignore) ?? 0;

        public StudentVariant Student { get; set; }
        public IList<ConflictingLesson> Lessons { get; set; }

        public string Conflict { get; set; }

        public IList<StudentVariant> Variants { get; set; }
        public StudentVariant Solution { get; set; }
        public bool Ignore { get; set; }


        public bool Equals(ConflictingStudent obj)
        {
            if (System.Object.ReferenceEquals(null, obj)) return false;
            if (System.Object.ReferenceEquals(this, obj)) return true;
            return System.Object.Equals(obj.Student, Student);
        }

        public override bool Equals(object obj)
        {
            if (System.Object.ReferenceEquals(null, obj)) return false;
            if (System.Object.ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(ConflictingStudent)) return false;
            return Equals((ConflictingStudent)obj);
        }

        public override int GetHashCode()
        {
            return Student?.GetHashCode() ?? 0;
        }


        public static bool operator ==(ConflictingStudent left, ConflictingStudent right)
        {
            return System.Object.Equals(left, right);
        }

        public static bool operator !=(ConflictingStudent left, ConflictingStudent right)
        {
            return !System.Object.Equals(left, right);
        }
    }
}
