/*
 * Extends IDocument with validity and dirty flags, each with its own change event, plus
 * SaveDocument and a set-only read-only switch.
 */
using System;

namespace GUI.Core.Documents
{
    public interface IEditableDocument: IDocument
    {
        bool IsValid { get; }
        event EventHandler<EventArgs> IsValidChanged;
        bool IsDirty { get; set; }
        event EventHandler<EventArgs> IsDirtyChanged; 
        object SaveDocument();
        bool IsReadOnly { set; }
    }
}
