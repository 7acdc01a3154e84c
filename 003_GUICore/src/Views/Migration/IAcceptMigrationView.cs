/*
 * Dialog for accepting a migration. The caller fills the order and student grids and sets their
 * display styles, and it reacts to open, accept, close and order-selection events. File choice and
 * message boxes go through SelectFile and ShowMessageBox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Migration;
using Contracts.DTO.Replication;
using VelneLin;

namespace GUI.Core.Views.Migration
{
    public interface IAcceptMigrationView
    {
        event Action OpenPressed;

        event Action AcceptPressed;

        event Action Close;

        event Action<DtoMigrationOrderInfo> OrderSelected;

        string MigrationInfo { set; }

        List<DtoMigrationOrderInfo> OrderData { set; }

        List<DtoReplicaStudentInfo> StudentData { set; }

        ClassDisplayStyle OrderGridStyle { set; }

        ClassDisplayStyle StudentGridStyle { set; }

        string SelectFile();

        DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
