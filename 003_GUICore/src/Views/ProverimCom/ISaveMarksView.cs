/*
 * View for saving imported marks that conflict with existing ones. The presenter pushes the
 * conflict list and check states through write-only properties, and the view reports the user's
 * choices back through its three events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.ProverimCom;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    public interface ISaveMarksView : IImportProverimComSubView, IEditableDocumentView
    {
        DialogResult ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon);
        IList<ConflictingStudentMark> Conflicts { set; }
        CheckState ImportAll { set; }
        bool AllowImportSelected { set; }
        void InvalidateGrid();

        event Action<CheckState> ImportChanged;
        event Action CheckedChanged;
        event Action ImportSelected;
    }
}
