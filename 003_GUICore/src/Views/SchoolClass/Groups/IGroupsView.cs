/*
 * Document view that lists student groups with their students. The presenter pushes groups,
 * students, permissions and display styles, reads the selected group and the show-all flag, and
 * handles group commands raised as events. Student check changes arrive with ButtonStateEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.Services;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.SchoolClass.Groups
{
    public interface IGroupsView : IEditableDocumentView
    {
        IList<DtoStudentGroupWithStudents> Groups { set; }
        DtoStudentGroupWithStudents SelectedGroup { get; }
        /// <summary>
        /// Readable and writable, so the presenter can both set this flag and read it back after
        /// OnShowAllClassStudentsChanged fires.
        /// </summary>
        bool ShowAllClassStudents { get; set; }
        bool AllowCreateComplementGroup { set; }
        bool AllowDeleteGroup { set; }
        bool AllowEditStudents { set; }
        IList<DtoStudent> Students { set; }
        /// <summary>
        /// Write-only, so the presenter cannot read the selection back here; check changes come
        /// through OnStudentCheckChanged.
        /// </summary>
        IList<DtoStudent> SelectedStudents { set; }
        event EventHandler OnGroupSelected;
        event EventHandler OnShowAllClassStudentsChanged;
        event EventHandler OnCreateGroup;
        event EventHandler OnCreateComplementGroup;
        event EventHandler OnRemoveGroup;
        event EventHandler OnEditGroupProperties;

        event EventHandler<ButtonStateEventArgs> OnStudentCheckChanged;

        void InvalidateGroupsGrid();

        ClassDisplayStyle GroupsStyle { set; }

        ClassDisplayStyle StudentsStyle { set; }

        IIconService IconService { set; }

        DialogResult ShowMessageBox(string message, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon,
             MessageBoxDefaultButton defaultButton);
    }
}
