using System;

namespace Contracts.DTO.Replication
{
    /// <summary>
    /// A student carried by an order of a replica that is being accepted.
    /// </summary>
    [Serializable]
    public class DtoReplicaStudentInfo
    {
        public string OrderNumber { get; set; }
        public string Fio { get; set; }
    }
}
