/*
 * Exposes only a read-only Title for a student list view.
 */
namespace GUI.Core.Views.StudersPad
{
    public interface IStudentListView
    {
        string Title { get; }
    }
}
