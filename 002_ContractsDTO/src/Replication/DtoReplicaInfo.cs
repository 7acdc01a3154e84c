using System;

namespace Contracts.DTO.Replication
{
    /// <summary>
    /// What a replica file holds, read before it is applied. No caller reads its fields yet.
    /// </summary>
    [Serializable]
    public class DtoReplicaInfo
    {
    }
}
