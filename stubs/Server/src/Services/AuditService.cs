// Stand-in for the application server: AuditService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Server.Services
{
    public class AuditService : ServiceBase, IAuditService
    {
        public void Save(AuditEventType eventType)
        {
            Save(eventType, string.Empty);
        }

        public void Save(AuditEventType eventType, string message)
        {
            Data.Audit(eventType, message);
        }

        public IList<DtoAuditLog> GetLog()
        {
            return GetLog(new DtoAuditFilter());
        }

        /// <summary>
        /// The dates bound the server's day of the event, both included; an empty text, user or
        /// code and an empty list of types leave that criterion out.
        /// </summary>
        public IList<DtoAuditLog> GetLog(DtoAuditFilter auditFilter)
        {
            lock (Data.AuditLog)
            {
                return Data.AuditLog.Where(l =>
                    (auditFilter.DateFrom == null || l.ServerTime.Date >= auditFilter.DateFrom.Value.Date) &&
                    (auditFilter.DateTo == null || l.ServerTime.Date <= auditFilter.DateTo.Value.Date) &&
                    (string.IsNullOrEmpty(auditFilter.Username) || l.UserName == auditFilter.Username) &&
                    (auditFilter.AuditEventTypes == null || auditFilter.AuditEventTypes.Count == 0 || auditFilter.AuditEventTypes.Contains(l.EventType)) &&
                    (string.IsNullOrEmpty(auditFilter.ContainedText) || (l.Text ?? string.Empty).Contains(auditFilter.ContainedText)) &&
                    (string.IsNullOrEmpty(auditFilter.IxmenexCode) || l.IxmenexCode == auditFilter.IxmenexCode))
                    .OrderByDescending(l => l.Id).ToList();
            }
        }

        /// <summary>
        /// Writes the header and one line a record; gives the number of records written.
        /// </summary>
        public long Export(string fileName, IList<DtoAuditLog> auditLog)
        {
            File.WriteAllLines(fileName, new[] {DtoAuditLog.ExportHeader}.Concat(auditLog.Select(l => l.ExportString)).ToArray(), Encoding.UTF8);
            return auditLog.Count;
        }

        public long ExportFiltered(string fileName, DtoAuditFilter auditFilter)
        {
            return Export(fileName, GetLog(auditFilter ?? new DtoAuditFilter()));
        }

        public long ExportAll(string fileName)
        {
            return Export(fileName, GetLog());
        }

        /// <summary>
        /// Removes the records of the days before the date.
        /// </summary>
        public void ClearLog(System.DateTime dateTime)
        {
            lock (Data.AuditLog)
            {
                Data.AuditLog.RemoveAll(l => l.ServerTime.Date < dateTime.Date);
            }
        }
    }
}
