/*
 * Declares stepwise database backup and restore, and app server extraction either as bytes or as
 * an asynchronous call returning a long.
 */
using Contracts.Utils;

namespace Contracts.Services
{
    public interface IExtractService
    {
        long PrepareDbBackup();

        byte[] ReadFromBackup(string backupGuid, int size);

        DbBackupInfo PrepareDbFromBackup();

        void MakeDbFromBackup(DbBackupInfo dbBackupInfo);
        
        byte[] ExtractAppServer(long appServerId);

        long ExtractAppServerAsync(long appServerId);
    }
}
