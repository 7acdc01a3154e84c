using System;

namespace Contracts.DTO
{
    /// <summary>
    /// Base of the DTOs that carry a record id; two of them are equal when their type and id match.
    /// A record not yet given an id (0 or less, as new rows are) is equal to itself alone.
    /// </summary>
    [Serializable]
    public class DtoIdentified : IHasId
    {
        public DtoIdentified()
        {
        }

        public DtoIdentified(long id)
        {
            Id = id;
        }

        public long Id { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var other = obj as DtoIdentified;
            return other != null && other.GetType() == GetType() && other.Id == Id && Id > 0;
        }

        public override int GetHashCode()
        {
            return Id > 0 ? Id.GetHashCode() : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }
    }
}
