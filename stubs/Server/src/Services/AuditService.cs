// Stand-in for the application server: AuditService.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO;
using Contracts.Services;
using System.Collections.Generic;
using System;

namespace Server.Services
{
    public class AuditService : ServiceBase, IAuditService
    {
        // Members nothing calls yet.
        public void Save(AuditEventType eventType) { throw new NotSupportedException(); }
        public void Save(AuditEventType eventType, string message) { throw new NotSupportedException(); }
        public IList<DtoAuditLog> GetLog() { throw new NotSupportedException(); }
        public IList<DtoAuditLog> GetLog(DtoAuditFilter auditFilter) { throw new NotSupportedException(); }
        public long Export(string fileName, IList<DtoAuditLog> auditLog) { throw new NotSupportedException(); }
        public long ExportFiltered(string fileName, DtoAuditFilter auditFilter) { throw new NotSupportedException(); }
        public long ExportAll(string fileName) { throw new NotSupportedException(); }
        public void ClearLog(System.DateTime dateTime) { throw new NotSupportedException(); }
    }
}
