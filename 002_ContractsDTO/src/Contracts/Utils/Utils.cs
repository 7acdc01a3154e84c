using System;
using System.IO;

namespace Contracts.Utils
{
    /// <summary>
    /// Helpers shared by the client and the contracts: the date the state reports of a study year
    /// are made on, and writing a database file from a backup.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// State reports of the study year that begins in <paramref name="year"/> are made as of
        /// 20 September of that year.
        /// </summary>
        public static DateTime GosReportDate(int year)
        {
            return new DateTime(year, 9, 20);
        }

        /// <summary>
        /// Copies the backup file to where the server expects the new database.
        /// </summary>
        public static void WriteDb(string backupFileName, DbBackupInfo dbBackupInfo)
        {
            File.Copy(backupFileName, dbBackupInfo.FileName, true);
        }
    }
}
