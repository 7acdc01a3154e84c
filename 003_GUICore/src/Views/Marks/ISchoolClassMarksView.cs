/*
 * Marks grid for a school class. The caller loads a StudentWithMarksCollection and picks which
 * columns are shown and coloured by index. It also reacts to style changes and to clicks that add
 * or delete a custom mark type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Contracts.DTO;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.Marks
{
    public interface ISchoolClassMarksView : IEditableDocumentView
    {
        void SetMarks(StudentWithMarksCollection marksCollection);

        void ShowColumns(IList<int> indexes);

        event EventHandler<EventArgs<MarksViewStyle>> MarksViewStyleChanged;

        void SetColumnsColor(ICollection<int> indexes, Color foreColor, Color backColor);

        event EventHandler AddNewMarkTypeClick;

        event EventHandler DeleteCustomMarkTypeClick;

        Bitmap AddCustomMarkTypeIcon { set; }

        Bitmap RemoveCustomMarkTypeIcon { set; }
    }

    /// <summary>
    /// Chooses whether the grid shows marks, absences or both; the new value travels in
    /// MarksViewStyleChanged.
    /// </summary>
    public enum MarksViewStyle
    {        
        Marks,

        Absence,

        MarksAndAbsence
    }
}
