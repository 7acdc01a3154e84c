/*
 * View over the school's class structure with four kinds of item: school classes, Ukp records,
 * class complects and profile groups. For each kind it raises double-click, remove and add events,
 * and takes write-only Allow flags for add and remove. SetLists loads every list in one call.
 * Requests to put a class into a complect or a Ukp arrive as TryAdd events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using Contracts.DTO.SchoolClass;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass
{
    public interface ISchoolClassListView
    {
        event EventHandler<EventArgs<DtoSchoolClassPad>> SchoolClassDoubleClick;
        event EventHandler<EventArgs<DtoUkp>> UkpDoubleClick;
        event EventHandler<EventArgs<DtoClassComplect>> ClassComplectDoubleClick;
        event EventHandler<EventArgs<DtoProfileGroup>> ProfileGroupDoubleClick;

        event EventHandler<EventArgs<DtoSchoolClassPad>> SchoolClassRemoveClick;
        event EventHandler<EventArgs<DtoUkp>> UkpRemoveClick;
        event EventHandler<EventArgs<DtoClassComplect>> ClassComplectRemoveClick;
        event EventHandler<EventArgs<DtoProfileGroup>> ProfileGroupRemoveClick;

        event EventHandler SchoolClassAddClick;
        event EventHandler UkpAddClick;
        event EventHandler ClassComplectAddClick;
        event EventHandler ProfileGroupAddClick;

        /// <summary>
        /// Carries the class and the target complect; whether the class is actually added is left
        /// to the handler.
        /// </summary>
        event Action<DtoSchoolClassPad, DtoClassComplect> TryAddClassToComplect;
        event Action<DtoSchoolClassPad, DtoUkp> TryAddClassToUkp;

        /// <summary>
        /// Loads every list in one call, so callers must supply all five arguments together,
        /// including the externs map keyed by ClassType.
        /// </summary>
        void SetLists(IList<DtoSchoolClassPad> SchoolClassList, IList<DtoClassComplect> ClassComplectList,
            IList<DtoUkp> ukpList, IDictionary<ClassType, long> externs, IList<DtoProfileGroup> profileGroups);

        void ShowError(string errorText, MessageBoxIcon icon);

        bool AllowAddSchoolClass { set; }
        bool AllowAddUkp { set; }
        bool AllowAddClassComplect { set; }
        bool AllowAddProfileGroup { set; }

        bool AllowRemoveSchoolClass { set; }
        bool AllowRemoveUkp { set; }
        bool AllowRemoveClassComplect { set; }
        bool AllowRemoveProfileGroup { set; }

        DialogResult AskUser(string text, string caption);

        /// <summary>
        /// Carries the ClassType of the extern entry that was double-clicked.
        /// </summary>
        event EventHandler<EventArgs<ClassType>> ExternDoubleClick;
    }
}
