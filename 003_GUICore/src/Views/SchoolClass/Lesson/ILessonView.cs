/*
 * Editable document view that exposes two presenters, one for lessons and one for the student
 * group list.
 */
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass.Lesson
{
    public interface ILessonView : IEditableDocumentView
    {
        LessonSchoolClassViewPresenter LessonPresenter { get; }
        StudentGroupListViewPresenter StudentListPresenter { get; }
    }
}
