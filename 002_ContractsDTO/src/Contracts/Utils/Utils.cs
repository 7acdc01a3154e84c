using System;
using System.IO;

namespace Contracts.Utils
{
    /// <summary>
    /// Helpers shared by the client and the contracts: study year numbers and report dates, the
    /// title separator, and writing a database file from a backup.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Separates a document's title from the id kept behind it; what follows is not shown.
        /// </summary>
        public const string IdSeparator = "^";

        /// <summary>
        /// The number of the study year a date falls in: a study year begins in September of the
        /// year it is numbered by.
        /// </summary>
        public static int CalcYearNumber(DateTime date)
        {
            return date.Month >= 9 ? date.Year : date.Year - 1;
        }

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
