/*
 * Shows the audit log and acts on the view's requests to filter, export and clear it. Each view
 * event calls into AuditService, and the results are pushed back into the view. The last applied
 * filter is kept in currentFilter and shared by reloads, filtered export and the filter handler.
 * While no filter has been applied, a load also fills the user list, the event type list and the
 * column style. The services are set through properties after construction, so they must be
 * assigned before the document is loaded or any view event fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using VelneLin;

namespace GUI.Core.Views.AuditLogView
{
    public class AuditLogViewPresenter : Document
    {
        private readonly IAuditLogView view;
        private DtoAuditFilter currentFilter;
        private readonly Func<string, long> exportAll;
        private readonly Func<string, long> exportFiltered;
        /// <summary>
        /// Column layout for the log grid. Id is listed with no options, and the other entries
        /// carry only a caption.
        /// </summary>
        private readonly ClassDisplayStyle style = new ClassDisplayStyle(
                "Id",
                "IxmenexCode:caption=Код ОУ/МУО",
                "UserName:caption=Имя пользователя",
                "ClientTime:caption=Время по Киасуо",
                "ServerTime:caption=Текущее время на сервере",
                "EventTypeRus:caption=Тип",
                "Text:caption=Текст");
        public IAuditService AuditService { get; set; }
        public IRoleManagerService RoleManagerService { get; set; }
        public IViewService ViewService { get; set; }

        public AuditLogViewPresenter(IAuditLogView view)
        {
            this.view = view;

            view.ApplyFilter += ViewOnApplyFilter;
            view.ExportSelectedLog += ViewOnExportSelectedLog;
            view.ExportFilteredLog += () => Export(exportFiltered);
            view.ExportAllLog += () => Export(exportAll);
            view.ClearLog += ViewOnClearLog;

            // These lambdas read AuditService and currentFilter when they run, not when they are
            // built. Services injected after the constructor are therefore picked up. A filtered
            // export before any filter is applied passes null as the filter.
            exportAll = s => AuditService.ExportAll(s);
            exportFiltered = s => AuditService.ExportFiltered(s, currentFilter);
        }

        private void ViewOnClearLog()
        {
            // The date starts at the current time. The modal dialog edits this same object, so
            // dto.Date holds the user's choice once it returns.
            DtoClearDate dto = new DtoClearDate {Date = DateTime.Now};
            if (ViewService.ShowModal(new DateQuestionView(), dto) == DialogResult.OK)
            {
                AuditService.ClearLog(dto.Date.Value);
            }
            // The reload runs whether or not the dialog was confirmed. If a filter was applied
            // earlier, the list is refreshed with that filter.
            ReloadDocument();
        }

        /// <summary>
        /// Shared by the "filtered" and "all" exports, which differ only in the delegate passed in.
        /// A null file name from the view means nothing was chosen, and then no export runs and no
        /// message is shown. The long returned by the delegate is the record count shown to the
        /// user.
        /// </summary>
        private void Export(Func<string, long> func)
        {
            string fileName = view.GetFileName();
            if (fileName != null)
            {
                long total = func(fileName);
                view.ShowMessage("Экспорт " + total + " записей в файл '" + fileName + "' прошел успешно");
            }
        }

        private void ViewOnExportSelectedLog(IList<DtoAuditLog> obj)
        {
            string fileName = view.GetFileName();
            if (fileName != null)
            {
                long total = AuditService.Export(fileName, obj);
                view.ShowMessage("Экспорт " + total + " записей в файл '" + fileName + "' прошел успешно");
            }
        }

        private void ViewOnApplyFilter(DtoAuditFilter obj)
        {
            // The filter is stored before querying, so later reloads and filtered exports use it
            // too.
            currentFilter = obj;
            view.Log = AuditService.GetLog(currentFilter);
        }

        public override string Icon
        {
            get { return "ViewListIcon"; }
        }

        public override string Title
        {
            get { return "Просмотр событий"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            IList<DtoAuditLog> log;
            // Null means no filter has been applied yet. That case loads the whole log and sets up
            // the view's lookup lists and style. Once a filter exists, only the log is reloaded,
            // through that filter.
            if (currentFilter == null)
            {
                log = AuditService.GetLog();
                view.Users = RoleManagerService.GetUserList().Select(user => user.Name).ToList();
                // Builds one entry per AuditEventType value, each paired with its ToRusString
                // text.
                view.AuditEventTypes = Enum.GetValues(typeof(AuditEventType))
                                           .Cast<AuditEventType>()
                                           .Select(type => new DtoAuditEventType { AuditEventType = type, Text = type.ToRusString() })
                                           .ToList();
                view.Style = style;
            }
            else
            {
                log = AuditService.GetLog(currentFilter);
            }
            // The clear command is enabled only for a user holding the Audit_Remove privilege.
            // This is re-checked on every load.
            view.ClearLogEnabled = RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.Audit_Remove);
            view.Log = log;
        }
    }
}
