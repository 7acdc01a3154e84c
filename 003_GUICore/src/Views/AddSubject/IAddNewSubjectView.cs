/*
 * Subject-adding dialog. The presenter supplies the group dictionary and the subject list for the
 * group, and reads the nullable group, the name and the short text. It handles group-change and
 * add events, plus a delete event that carries a subject list.
 */
using System;
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Spring.WinForms.Events;

namespace GUI.Core.Views.AddSubject
{
    public interface IAddNewSubjectView
    {
        GroupSubject? GroupSubject { get; set; }
        EnumDict<GroupSubject, GroupSubjectEx> GroupSubjectList { set; }

        IList<DtoSubject> SubjectsForGroup { set; }
        string SubjectName { get; set; }
        string ShortText { get; set; }

        event EventHandler GroupSubjectChanged;
        event EventHandler AddSubjectPressed;
        event EventHandler<EventArgs<IList<DtoSubject>>> DeleteSubjectPressed;
        void ShowError(string msg);
    }
}
