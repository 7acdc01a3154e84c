using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.SchoolClass.Lesson
{
    /// <summary>
    /// The lessons page of the school class card: the class's lessons above, the pupils and groups
    /// of the chosen lesson below. A double-click on a lesson opens its marks.
    /// </summary>
    public class LessonView : EditableDocumentView, ILessonView
    {
        private readonly SchoolClassLessonView lessonView = new SchoolClassLessonView { Dock = DockStyle.Fill };
        private readonly StudentGroupListView studentView = new StudentGroupListView { Dock = DockStyle.Fill };

        public LessonView()
        {
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(lessonView);
            split.Panel2.Controls.Add(studentView);
            Controls.Add(split);
            lessonView.ToolbarVisible = false;
            Presenter = new LessonViewPresenter(this);
        }

        public LessonSchoolClassViewPresenter LessonPresenter
        {
            get { return (LessonSchoolClassViewPresenter) lessonView.Document; }
        }

        public StudentGroupListViewPresenter StudentListPresenter
        {
            get { return (StudentGroupListViewPresenter) studentView.Document; }
        }
    }
}
