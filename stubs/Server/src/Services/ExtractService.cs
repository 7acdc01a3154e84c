// Stand-in for the application server: ExtractService. The server's database is its data file
// (ServerData.txt): a backup is a copy of it, a restore replaces it (read at the next start), and
// extracting an OU's server writes the lines of that OU as the data file of a server of its own.
using Contracts;
using Contracts.Exceptions;
using Contracts.Services;
using Contracts.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Server.Services
{
    public class ExtractService : ServiceBase, IExtractService
    {
        // Kinds of data file lines that belong to one OU, and the field holding its id.
        private static readonly Dictionary<string, int> ouField = new Dictionary<string, int>
        {
            {"ou", 1}, {"schoolclass", 2}, {"student", 2}, {"worker", 2}
        };

        // How far each prepared backup has been read.
        private static readonly Dictionary<string, long> backupPositions = new Dictionary<string, long>();

        /// <summary>
        /// Copies the data file aside as a task; the task's final result is the backup's id, by
        /// which ReadFromBackup reads it.
        /// </summary>
        public long PrepareDbBackup()
        {
            return new TaskService().Start(result =>
            {
                string guid = Guid.NewGuid().ToString();
                result.AddResult("Копирование базы " + Path.GetFileName(Data.FilePath), 0.1);
                File.Copy(Data.FilePath, BackupPath(guid));
                lock (backupPositions) backupPositions[guid] = 0;
                result.AddResult("Резервная копия готова: " + new FileInfo(BackupPath(guid)).Length + " байт", 1);
                result.FinalResult = guid;
            }, null, null);
        }

        /// <summary>
        /// The next chunk of at most size bytes; an empty one at the end, when the copy is removed.
        /// </summary>
        public byte[] ReadFromBackup(string backupGuid, int size)
        {
            long position;
            lock (backupPositions)
                if (!backupPositions.TryGetValue(backupGuid, out position))
                    throw new IxmenexException("Резервная копия " + backupGuid + " не найдена");
            string path = BackupPath(backupGuid);
            byte[] chunk;
            using (var stream = File.OpenRead(path))
            {
                stream.Position = position;
                var buffer = new byte[Math.Min(size, stream.Length - position)];
                int read = stream.Read(buffer, 0, buffer.Length);
                chunk = buffer.Take(read).ToArray();
            }
            lock (backupPositions)
            {
                if (chunk.Length == 0)
                {
                    backupPositions.Remove(backupGuid);
                    File.Delete(path);
                }
                else backupPositions[backupGuid] = position + chunk.Length;
            }
            return chunk;
        }

        /// <summary>
        /// Names the file the client writes the backup into.
        /// </summary>
        public DbBackupInfo PrepareDbFromBackup()
        {
            return new DbBackupInfo {FileName = Path.Combine(Path.GetTempPath(), "restore-" + Guid.NewGuid() + ".txt")};
        }

        /// <summary>
        /// The written file must read as a data file; it then replaces the server's, which the
        /// server reads when it starts again.
        /// </summary>
        public void MakeDbFromBackup(DbBackupInfo dbBackupInfo)
        {
            try
            {
                ServerData.Load(dbBackupInfo.FileName);
            }
            catch (Exception e)
            {
                throw new IxmenexException("Файл не является резервной копией базы: " + e.Message);
            }
            File.Copy(dbBackupInfo.FileName, Data.FilePath, true);
            File.Delete(dbBackupInfo.FileName);
        }

        public byte[] ExtractAppServer(long appServerId)
        {
            var appServer = Data.AppServers.Single(s => s.Id == appServerId);
            long ouId = Data.Ous.Single(o => o.IxmenexCode == appServer.Code).Id;
            var lines = new List<string>();
            foreach (var line in File.ReadAllLines(Data.FilePath))
            {
                var f = line.Split(';');
                int field;
                if (f[0] == "server")
                    lines.Add(string.Join(";", "server", ApplicationServerType.Ou.ToString(), appServer.Code, appServer.Id.ToString()));
                else if (f[0] == "appserver")
                    continue;
                else if (!ouField.TryGetValue(f[0], out field) || f[field] == ouId.ToString())
                    lines.Add(line);
            }
            appServer.NeedExtract = false;
            return Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, lines.ToArray()) + Environment.NewLine);
        }

        /// <summary>
        /// ExtractAppServer as a task, whose final result is the extracted data file.
        /// </summary>
        public long ExtractAppServerAsync(long appServerId)
        {
            return new TaskService().Start(result =>
            {
                var appServer = Data.AppServers.Single(s => s.Id == appServerId);
                result.AddResult("Выгрузка базы " + appServer.Name, 0.1);
                byte[] data = ExtractAppServer(appServerId);
                if (result.AbortedByUsername != null) return;
                result.AddResult("Выгружено " + data.Length + " байт", 1);
                result.FinalResult = data;
            }, null, null);
        }

        private static string BackupPath(string guid)
        {
            return Path.Combine(Path.GetTempPath(), "backup-" + guid + ".txt");
        }
    }
}
