/*
 * Validatable editable-document view exposing six get-only IAdvancedTextBox controls and a
 * HasPopSovet flag; OnDataChanged lets the presenter track edits.
 */
using System;
using GUI.Core.Documents;
using GUI.Core.Controls;

namespace GUI.Core.Views.OuPassport.SelfGovernment
{
    public interface ISelfGovermentView : ICanBeValidated, IEditableDocumentView
    {
        IAdvancedTextBox SelfControlAdvancedTextBox { get; }
        IAdvancedTextBox PedControlAdvancedTextBox { get; }
        IAdvancedTextBox StudentControlAdvancedTextBox { get; }
        IAdvancedTextBox ParentControlAdvancedTextBox { get; }
        IAdvancedTextBox ServControlAdvancedTextBox { get; }
        IAdvancedTextBox WorkerControlAdvancedTextBox { get; }
        bool HasPopSovet { get; set; }

        event EventHandler OnDataChanged;
    }
}
