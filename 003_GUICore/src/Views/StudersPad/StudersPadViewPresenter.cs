/*
 * Presents student counts per category and opens a student list document for the category the user
 * picks. Counts are loaded only for users who hold either student viewing privilege. A pick passes
 * StudentListView a delegate that fetches that category's students.
 */
using Contracts.DTO.StudersPad;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.WinForms.Events;
using System;

namespace GUI.Core.Views.StudersPad
{
    public class StudersPadViewPresenter : Document
    {
        private const string title = "Ученики ";
        private readonly IStudersPadView view;

        public IStudentService StudentService { private get; set; }

        public IViewService ViewService { private get; set; }

        public StudersPadViewPresenter(IStudersPadView view)
        {
            this.view = view;
            view.ShowStudentListByType += OnShowStudentListByType;
        }

        private void OnShowStudentListByType(object sender, EventArgs<StudentType> e)
        {
            // The fetch is deferred: the anonymous delegate captures e.Data and runs only when the
            // opened document invokes it.
            ViewService.ShowDocument("StudentListView", new Func<StudentList>(delegate
            {
                return new StudentList(StudentService.GetStudentListByType(e.Data), e.Data);
            }));
        }

        public override string Title
        {
            get { return title; }
        }

        protected override void ReallyLoadDocument(Object obj)
        {
            // Without either privilege the view's Students are never assigned.
            if (Client.RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.StudentViewAll, Privilege.StudentView))
            {
                view.Students = StudentService.GetStudentCountByType();
            }
        }
    }
}
