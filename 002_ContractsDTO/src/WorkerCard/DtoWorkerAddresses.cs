/*
 * Groups a worker's actual and registration addresses with an IsMaster flag, all as plain
 * auto-properties.
 */
using System;

namespace Contracts.DTO.WorkerCard
{
    [Serializable]
    public class DtoWorkerAddresses
    {
        public DtoAddress FaktAddress { get; set; }

        public DtoAddress RegistrationAddress { get; set; }

        public bool IsMaster { get; set; }
    }
}
