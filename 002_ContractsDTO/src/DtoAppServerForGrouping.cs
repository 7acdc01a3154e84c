using System;

namespace Contracts.DTO
{
    /// <summary>
    /// An application server offered for grouping; Message is the server's verdict ("OK" when it
    /// may be grouped). Two of them are the same server when their ids match.
    /// </summary>
    [Serializable]
    public class DtoAppServerForGrouping : DtoIdentified
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Message { get; set; }

        public bool IsFilial { get; set; }

        public bool AddByUser { get; set; }

        public static bool operator ==(DtoAppServerForGrouping left, DtoAppServerForGrouping right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(DtoAppServerForGrouping left, DtoAppServerForGrouping right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
