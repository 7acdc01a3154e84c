using System;

namespace Contracts.DTO.Replication
{
    /// <summary>
    /// A student carried by an order of a replica that is being accepted. No caller reads its
    /// fields yet.
    /// </summary>
    [Serializable]
    public class DtoReplicaStudentInfo
    {
    }
}
