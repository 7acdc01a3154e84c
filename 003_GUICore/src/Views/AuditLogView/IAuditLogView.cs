/*
 * Audit log view. The presenter sets the entries, display style, user and event-type lists, and
 * whether clearing is enabled. The view raises filter and clear events and three export events:
 * selected rows (carrying the list), filtered, and all. It also offers a file-name prompt and
 * messages.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using VelneLin;

namespace GUI.Core.Views.AuditLogView
{
    public interface IAuditLogView
    {
        IList<DtoAuditLog> Log { set; }
        ClassDisplayStyle Style { set; }
        IList<string> Users { set; }
        IList<DtoAuditEventType> AuditEventTypes { set; }
        bool ClearLogEnabled { set; }
        
        event Action<DtoAuditFilter> ApplyFilter;
        event Action<IList<DtoAuditLog>> ExportSelectedLog;
        event Action ExportFilteredLog;
        event Action ExportAllLog;
        event Action ClearLog;
        
        string GetFileName();
        void ShowMessage(string msg);
    }
}
