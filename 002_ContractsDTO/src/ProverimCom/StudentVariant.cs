/*
 * Represents one candidate student with id, name and optional class, plus class and name text for
 * display. Equality covers only Id and Fio, so the class letter and type do not affect whether two
 * variants match.
 */
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.ProverimCom
{
    [System.Serializable]
    public class StudentVariant : IHasId, System.IEquatable<StudentVariant>
    {
        public long Id { get; set; }
        public Fio Fio { get; set; }
        public string SchoolClassLetter { get; set; }
        public ClassType? ClassType { get; set; }

        /// <summary>
        /// Joins the class type text and the letter with no separator. With no class type only the
        /// letter remains, and a null letter adds nothing.
        /// </summary>
        public string ClassText => $"{(ClassType != null ? ClassType.Value.GetText() : System.String.Empty)}{SchoolClassLetter}";
        public string StudentText => Fio?.LongFio ?? System.String.Empty;


        public override string ToString()
        {
            // Unlike StudentText, this reads Fio.LongFio directly, so Fio must be set before
            // calling.
            return System.String.Format("{0} {1}", ClassText, Fio.LongFio);
        }

        public bool Equals(StudentVariant obj)
        {
            if (System.Object.ReferenceEquals(null, obj)) return false;
            if (System.Object.ReferenceEquals(this, obj)) return true;
            return obj.Id == Id && System.Object.Equals(obj.Fio, Fio);
        }

        public override bool Equals(object obj)
        {
            if (System.Object.ReferenceEquals(null, obj)) return false;
            if (System.Object.ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(StudentVariant)) return false;
            return Equals((StudentVariant)obj);
        }

        public override int GetHashCode()
        {
            // Multiplies the id hash by 397 and xors in the Fio hash, or 0 for a null Fio, which
            // keeps it consistent with Equals over the same two fields.
            return (Id.GetHashCode() * 397) ^ (Fio != null ? Fio.GetHashCode() : 0);
        }

        public static bool operator ==(StudentVariant left, StudentVariant right)
        {
            return System.Object.Equals(left, right);
        }

        public static bool operator !=(StudentVariant left, StudentVariant right)
        {
            return !System.Object.Equals(left, right);
        }
    }
}
