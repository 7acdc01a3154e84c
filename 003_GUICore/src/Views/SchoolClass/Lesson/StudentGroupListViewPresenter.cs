/*
 * Shows one lesson's students in a grid with group and student columns and no toolbar. The grid is
 * read-only unless the user may edit lessons, and it never reports unsaved changes.
 */
using Client;
using Contracts;
using Contracts.DTO.SchoolClass;
using VelneLin;
using System.Collections.Generic;

namespace GUI.Core.Views.SchoolClass.Lesson
{
    public class StudentGroupListViewPresenter : BaseGridViewPresenter<DtoStudentInLesson>
    {
        public StudentGroupListViewPresenter()
        {
            Style = new ClassDisplayStyle("GroupName: caption = Группа", "StudentFio:caption=Ученик");
        }

        public override IBaseGridView<DtoStudentInLesson> View
        {
            set
            {
                base.View = value;
                view.ToolbarVisible = false;
            }
        }

        /// <summary>
        /// Binds rows straight to the view, which skips the load path that sets read-only.
        /// </summary>
        public IList<DtoStudentInLesson> StudentList
        {
            set
            {
                view.DataList = value;
            }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            base.ReallyLoadDocument(obj);
            view.ReadOnly = !RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.LessonEdit);
        }
        /// <summary>
        /// Reads always give false, and any assigned value is replaced with false. So when the
        /// parent ORs the flags, only the lesson list decides.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return false;
            }
            set
            {
                base.IsDirty = false;
            }
        }
    }
}
