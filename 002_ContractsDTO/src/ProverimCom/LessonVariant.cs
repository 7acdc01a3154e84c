/*
 * Represents one candidate lesson given by id, subject, lesson type and group, with a readable
 * form and value equality over all four fields. ConflictingLesson compares and hashes through this
 * equality, so it decides when two conflicting lessons count as the same.
 */
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.ProverimCom
{
    [System.Serializable]
    public class LessonVariant : IHasId, System.IEquatable<LessonVariant>
    {
        public long Id { get; set; }
        public string Subject { get; set; }
        public LessonTypeEx LessonType { get; set; }
        public string Group { get; set; }


        public override string ToString()
        {
            // Reads LessonType.Text, so LessonType must be set when the text is built. Subject and
            // Group render as empty when null.
            return System.String.Format("{0}, {1}, группа {2}", Subject, LessonType.Text, Group);
        }

        public bool Equals(LessonVariant obj)
        {
            if (System.Object.ReferenceEquals(null, obj)) return false;
            if (System.Object.ReferenceEquals(this, obj)) return true;
            return obj.Id == Id && System.Object.Equals(obj.Subject, Subject) && System.Object.Equals(obj.LessonType, LessonType) && System.Object.Equals(obj.Group, Group);
        }

        public override bool Equals(object obj)
        {
            if (System.Object.ReferenceEquals(null, obj)) return false;
            if (System.Object.ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(LessonVariant)) return false;
            return Equals((LessonVariant)obj);
        }

        public override int GetHashCode()
        {
            // Starts from the id hash, then for each field multiplies by 397 and xors in that
            // field's hash. Null fields add 0, so values equal under Equals hash alike.
            int result = Id.GetHashCode();
            result = (result * 397) ^ (Subject != null ? Subject.GetHashCode() : 0);
            result = (result * 397) ^ (LessonType != null ? LessonType.GetHashCode() : 0);
            result = (result * 397) ^ (Group != null ? Group.GetHashCode() : 0);
            return result;
        }

        public static bool operator ==(LessonVariant left, LessonVariant right)
        {
            return System.Object.Equals(left, right);
        }

        public static bool operator !=(LessonVariant left, LessonVariant right)
        {
            return !System.Object.Equals(left, right);
        }
    }
}
