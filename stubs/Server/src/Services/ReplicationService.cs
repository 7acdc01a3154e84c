// Stand-in for the application server: ReplicationService.
using Contracts;
using Contracts.DTO.Migration;
using Contracts.DTO.Replication;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System.Collections;
using System;

namespace Server.Services
{
    public class ReplicationService : ServiceBase, IReplicationService
    {
        // Members nothing calls yet.
        public byte[] GenerateUpdate(long forServerId) { throw new NotSupportedException(); }
        public bool CanExtract { get { throw new NotSupportedException(); } }
        public IList<DtoMigrationRecord> GetMigrationList(long appServerId) { throw new NotSupportedException(); }
        public IList<DtoAppServerForMigration> GetMigrationAppServerList() { throw new NotSupportedException(); }
        public string GetApplicationServerCode(long id) { throw new NotSupportedException(); }
        public DtoReplicaInfo GetReplicaInfo(byte[] bytes) { throw new NotSupportedException(); }
        public IList<UpdateQueueItem> GetQueuedMigrationList(string ixmenexCode, int first, int max) { throw new NotSupportedException(); }
        public KeyValuePair<DtoMigrationRecord, byte[]> GetGeneratedContent(long generatedId) { throw new NotSupportedException(); }
        public void EnqueueReplica(string fromCode, byte[] data) { throw new NotSupportedException(); }
        public void ReReceiveUpdate(long queueItemId) { throw new NotSupportedException(); }
        public IList<UpdateQueueItem> GetLastQueuedMigrationsList(int count) { throw new NotSupportedException(); }
        public int GetProgress(long thisServer, long forServer) { throw new NotSupportedException(); }
    }
}
