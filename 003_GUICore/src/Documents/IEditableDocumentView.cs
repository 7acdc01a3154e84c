/*
 * Editable document view with a set-only ReadOnly switch and an OnSaving hook.
 */
namespace GUI.Core.Documents
{
    public interface IEditableDocumentView: IDocumentView
    {
        /// <summary>
        /// This hides IDocumentView.Document with a narrower type, so an implementing class must
        /// supply one of the two explicitly, because the property types differ.
        /// </summary>
        IEditableDocument Document { get; }
        bool ReadOnly { set; }
        void OnSaving();
    }
}
