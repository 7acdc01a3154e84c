using System;

namespace Contracts.DTO
{
    /// <summary>
    /// Base of the DTOs that carry a record id; two of them are equal when their type and id match.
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
            return other != null && other.GetType() == GetType() && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
