/*
 * An editable document view subclass that adds no members of its own.
 */
using GUI.Core.Documents;

namespace GUI.Core.Views.StudyPlan.CopyStudyPlan
{
    public class CopyStudyPlanViewPrototype : EditableDocumentView
    {
       
    }
}
