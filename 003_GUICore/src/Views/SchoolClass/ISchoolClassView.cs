using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass
{
    /// <summary>
    /// The school class card: its pages are added as tabs (ITabbedView) while the layout is
    /// suspended.
    /// </summary>
    public interface ISchoolClassView : IEditableDocumentView
    {
        void SuspendLayout();
        void ResumeLayout();
        void ShowMessage(string message);
    }
}
