/*
 * Serializable student group linked to a school class by id, with a display text and a count.
 * Equality is by value over these three fields and does not use the inherited Id.
 */
using System;


namespace Contracts.DTO
{
    [Serializable]
    public class DtoStudentGroup : DtoIdentified, IEquatable<DtoStudentGroup>
    {
        private string text;
        private long count;

        private long schoolClassId;

        public DtoStudentGroup(long id, long schoolClassId, string text, long count)
            : base(id)
        {
            this.text = text;
            this.count = count;
            this.schoolClassId = schoolClassId;
        }

        public long SchoolClassId
        {
            get { return schoolClassId; }
            set { schoolClassId = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public long Count
        {
            get { return count; }
            set { count = value; }
        }


        /// <summary>
        /// Each field is compared through the static object.Equals, so two null texts match. The Id
        /// from DtoIdentified is ignored, so groups with different ids but the same text, count and
        /// class are equal.
        /// </summary>
        public bool Equals(DtoStudentGroup dtoStudentGroup)
        {
            if (dtoStudentGroup == null)
            {
                return false;
            }
            if (!Equals(text, dtoStudentGroup.text))
            {
                return false;
            }

            if (!Equals(count, dtoStudentGroup.count))
            {
                return false;
            }

            if (!Equals(schoolClassId, dtoStudentGroup.schoolClassId))
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as DtoStudentGroup);
        }

        public override int GetHashCode()
        {
            // Count is left out of the hash, and equal groups still share a hash because they must
            // have equal text and class id. The long class id is cut to int. Example: text null
            // and schoolClassId 3 give 0 + 29*3 = 87.
            return (text != null ? text.GetHashCode() : 0) + 29*(int) schoolClassId;
        }

    }
}
