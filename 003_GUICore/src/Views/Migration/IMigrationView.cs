/*
 * Main migration screen. The caller pushes application servers, migration records and the update
 * queue into set-only lists and reads SelectedAppServer back. It reacts to button, selection and
 * double-click events, and file dialogs and message boxes go through the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Migration;

namespace GUI.Core.Views.Migration
{
    public interface IMigrationView
    {
        event Action NeedUpdateQueueRefresh;

        event Action ExtractPressed;

        event Action CreatePressed;

        event Action AcceptPressed;

        event Action OpenPressed;

        event Action<DtoAppServerForMigration> AppServSelected;

        event Action<DtoMigrationRecord> MigrationRecordDoubleClick;

        event Action<DtoAppServerForMigration> AppServerDoubleClick;

        /// <summary>
        /// Carries a list of ids, while UnGroupOuPressed carries a single server.
        /// </summary>
        event Action<IList<long>> GroupOuPressed;

        event Action<DtoAppServerForMigration> UnGroupOuPressed;

        /// <summary>
        /// A Func event: the view asks its subscriber for a server's tooltip text. With several
        /// handlers attached, the returned string comes from the last one invoked.
        /// </summary>
        event Func<DtoAppServerForMigration, String> NeedToolTip; 

        IList<DtoAppServerForMigration> AppServers { set; }

        IList<DtoMigrationRecord> Migrations { set; }

        IList<UpdateQueueItem> UpdateQueue { set; }

        DtoAppServerForMigration SelectedAppServer { get; }

        bool CanExtract { set; }

        bool ExtractOnly { set; }

        string SelectFile();

        string SelectFileForSave(string name);

        DialogResult ShowMessageBox(string text, string caption);

        DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

        void CreateContextMenu();
    }
}
