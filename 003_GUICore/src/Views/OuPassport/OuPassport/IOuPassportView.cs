/*
 * Passport view made of get-only editable sub-documents, one per section, with an error display
 * and a write-only switch for the filial section.
 */
namespace GUI.Core.Views.OuPassport.OuPassport
{
    public interface IOuPassportView
    {
        GUI.Core.Documents.IEditableDocument MainView { get; }
        GUI.Core.Documents.IEditableDocument Documents { get; }
        GUI.Core.Documents.IEditableDocument Organizations { get; }
        GUI.Core.Documents.IEditableDocument AdditionalInfo { get; }
        GUI.Core.Documents.IEditableDocument Property { get; }
        GUI.Core.Documents.IEditableDocument SelfGovernment { get; }
        void ShowError(string text, string caption);
        GUI.Core.Documents.IEditableDocument Codes { get; }
        GUI.Core.Documents.IEditableDocument FilialInfo { get; }
        /// <summary>
        /// Write-only: the presenter decides whether the FilialInfo section is shown.
        /// </summary>
        bool FilialInfoVisible { set; }
    }
}
