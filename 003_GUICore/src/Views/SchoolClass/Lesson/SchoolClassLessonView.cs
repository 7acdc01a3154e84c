/*
 * Declares two internal grid view classes that add no members of their own.
 */
namespace GUI.Core.Views.SchoolClass.Lesson
{
    internal class SchoolClassLessonView : LessonSchoolClassView
    {
    }

    internal class StudentGroupListView : BaseGridView<Contracts.DTO.SchoolClass.DtoStudentInLesson, StudentGroupListViewPresenter>
    {
    }
}
