/*
 * Empty base class linking the add-subject view to EditableDocumentView.
 */
using GUI.Core.Documents;

namespace GUI.Core.Views.AddSubject
{
    public class AddNewSubjectViewPrototype : EditableDocumentView
    {
    }
}
