// Stand-in for the application server: ExtractService.
using Contracts;
using Contracts.Services;
using Contracts.Utils;
using System;

namespace Server.Services
{
    public class ExtractService : ServiceBase, IExtractService
    {
        // Members nothing calls yet.
        public long PrepareDbBackup() { throw new NotSupportedException(); }
        public byte[] ReadFromBackup(string backupGuid, int size) { throw new NotSupportedException(); }
        public DbBackupInfo PrepareDbFromBackup() { throw new NotSupportedException(); }
        public void MakeDbFromBackup(DbBackupInfo dbBackupInfo) { throw new NotSupportedException(); }
        public byte[] ExtractAppServer(long appServerId) { throw new NotSupportedException(); }
        public long ExtractAppServerAsync(long appServerId) { throw new NotSupportedException(); }
    }
}
