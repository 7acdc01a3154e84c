using System;
using System.Collections.Generic;
using Contracts.DTO.Migration;

namespace Contracts.DTO.Replication
{
    /// <summary>
    /// What a replica file holds, read before it is applied: who made it for whom, its number and
    /// date, and the orders it carries with their students.
    /// </summary>
    [Serializable]
    public class DtoReplicaInfo
    {
        public DtoReplicaInfo()
        {
            Orders = new List<DtoMigrationOrderInfo>();
            Students = new List<DtoReplicaStudentInfo>();
        }

        public string Sender { get; set; }
        public string Receiver { get; set; }
        public int Generation { get; set; }
        public DateTime CreateDate { get; set; }
        public List<DtoMigrationOrderInfo> Orders { get; set; }
        public List<DtoReplicaStudentInfo> Students { get; set; }
    }
}
