// Stand-in for the application server: ReplicationService.
using Contracts;
using Contracts.DTO.Migration;
using Contracts.DTO.Replication;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System.Collections;
using System;
using System.IO;
using System.Linq;
using System.Text;
using Contracts.Exceptions;

namespace Server.Services
{
    public class ReplicationService : ServiceBase, IReplicationService
    {
        // The first line of an update file, then "from", "for", "generation" and "created" lines
        // and the data file lines of the receiving OU.
        private const string UpdateHeader = "КИАСУО обновление";

        /// <summary>
        /// Writes an update for the server below this one and records it, numbered after the last
        /// one made for that server.
        /// </summary>
        public byte[] GenerateUpdate(long forServerId)
        {
            var appServer = Data.AppServers.Single(s => s.Id == forServerId);
            if (appServer.NeedExtract)
                throw new IxmenexException("База " + appServer.Name + " ещё не выгружена");
            int generation = Data.MigrationRecords.Where(r => r.GeneratedFor == appServer.Code).Select(r => r.Generation).DefaultIfEmpty(0).Max() + 1;
            var record = new DtoMigrationRecord
            {
                Id = Data.MigrationRecords.Count + 1,
                GeneratedFor = appServer.Code,
                Code = appServer.Code,
                Generation = generation,
                CreateDate = Data.Now,
                Status = MigrationStatus.Created
            };
            var text = new StringBuilder();
            text.AppendLine(UpdateHeader);
            text.AppendLine("from;" + Data.AppServerCode);
            text.AppendLine("for;" + appServer.Code);
            text.AppendLine("generation;" + generation);
            text.AppendLine("created;" + record.CreateDate.ToString("s"));
            text.Append(Encoding.UTF8.GetString(new ExtractService().ExtractAppServer(forServerId)));
            byte[] data = Encoding.UTF8.GetBytes(text.ToString());
            Data.MigrationRecords.Add(record);
            Data.GeneratedContent[record.Id] = data;
            return data;
        }

        /// <summary>
        /// A server stands above others when it has any to extract or exchange with.
        /// </summary>
        public bool CanExtract { get { return Data.AppServers.Count > 0; } }

        /// <summary>
        /// The updates made for the server and those received from it.
        /// </summary>
        public IList<DtoMigrationRecord> GetMigrationList(long appServerId)
        {
            string code = Data.AppServers.Single(s => s.Id == appServerId).Code;
            return Data.MigrationRecords.Where(r => r.Code == code).OrderByDescending(r => r.Id).ToList();
        }

        /// <summary>
        /// The servers below this one; a group shows as its master, naming the servers grouped
        /// under it.
        /// </summary>
        public IList<DtoAppServerForMigration> GetMigrationAppServerList()
        {
            foreach (var appServer in Data.AppServers)
                appServer.Progress = appServer.NeedExtract ? 0 : 100;
            return Data.AppServers.Where(s => s.ParentId == Data.AppServerId).ToList();
        }

        public string GetApplicationServerCode(long id)
        {
            if (id == Data.AppServerId)
                return Data.AppServerCode;
            return Data.AppServers.Single(s => s.Id == id).Code;
        }

        /// <summary>
        /// The header of an update; the stand-in keeps no orders, so it carries none.
        /// </summary>
        public DtoReplicaInfo GetReplicaInfo(byte[] bytes)
        {
            var fields = ReadHeader(bytes);
            if (fields.Count == 0)
                throw new IxmenexException("Файл не является обновлением КИАСУО");
            return new DtoReplicaInfo
            {
                Sender = fields["from"],
                Receiver = fields["for"],
                Generation = int.Parse(fields["generation"]),
                CreateDate = DateTime.Parse(fields["created"])
            };
        }
        public IList<UpdateQueueItem> GetQueuedMigrationList(string ixmenexCode, int first, int max) { throw new NotSupportedException(); }

        public KeyValuePair<DtoMigrationRecord, byte[]> GetGeneratedContent(long generatedId)
        {
            byte[] data;
            if (!Data.GeneratedContent.TryGetValue(generatedId, out data))
                throw new FileNotFoundException();
            return new KeyValuePair<DtoMigrationRecord, byte[]>(Data.MigrationRecords.Single(r => r.Id == generatedId), data);
        }

        /// <summary>
        /// Queues the update and receives it at once: one made for this server by a server below
        /// it confirms the updates made for that server; any other is kept with its error.
        /// </summary>
        public void EnqueueReplica(string fromCode, byte[] data)
        {
            var item = new UpdateQueueItem {Id = Data.UpdateQueue.Count + 1, EnqueueTime = Data.Now, RecievingTime = Data.Now};
            var fields = ReadHeader(data);
            item.Sender = fromCode ?? (fields.ContainsKey("from") ? fields["from"] : null);
            item.FileName = fields.ContainsKey("generation") ? item.Sender + "_" + fields["generation"] + ".upd" : null;
            var sender = Data.AppServers.FirstOrDefault(s => s.Code == item.Sender);
            if (fields.Count == 0)
                item.Errors = "Файл не является обновлением КИАСУО";
            else if (fields["for"] != Data.AppServerCode)
                item.Errors = "Обновление предназначено для сервера " + fields["for"];
            else if (sender == null)
                item.Errors = "Сервер " + item.Sender + " не подчинён этому серверу";
            else
            {
                item.RecievedTime = Data.Now;
                foreach (var record in Data.MigrationRecords.Where(r => r.GeneratedFor == sender.Code && r.Status == MigrationStatus.Created))
                {
                    record.Status = MigrationStatus.CreatedAndConfirmed;
                    record.ReceiveDate = Data.Now.ToString();
                }
                Data.MigrationRecords.Add(new DtoMigrationRecord
                {
                    Id = Data.MigrationRecords.Count + 1,
                    GeneratedFor = Data.AppServerCode,
                    Code = sender.Code,
                    Generation = int.Parse(fields["generation"]),
                    CreateDate = DateTime.Parse(fields["created"]),
                    ReceiveDate = Data.Now.ToString(),
                    Status = MigrationStatus.Accepted
                });
            }
            Data.UpdateQueue.Add(item);
        }

        public void ReReceiveUpdate(long queueItemId) { throw new NotSupportedException(); }

        public IList<UpdateQueueItem> GetLastQueuedMigrationsList(int count)
        {
            return Data.UpdateQueue.OrderByDescending(i => i.Id).Take(count).ToList();
        }

        public int GetProgress(long thisServer, long forServer) { throw new NotSupportedException(); }

        /// <summary>
        /// The header lines of an update by their names; none when the data is no update.
        /// </summary>
        private static Dictionary<string, string> ReadHeader(byte[] data)
        {
            var fields = new Dictionary<string, string>();
            var lines = Encoding.UTF8.GetString(data).Split(new[] {Environment.NewLine, "\n"}, StringSplitOptions.None);
            if (lines.Length < 5 || lines[0] != UpdateHeader)
                return fields;
            foreach (var line in lines.Skip(1).Take(4))
            {
                var f = line.Split(';');
                fields[f[0]] = f.Length > 1 ? f[1] : string.Empty;
            }
            return fields;
        }
    }
}
