/*
 * Opens a search document made from the generic find view paired with the student-search
 * presenter, for users with the SearchStudents privilege. Each run creates a new view instance.
 */
#region

using Contracts;
using Contracts.Attributes;
using GUI.Core.Services;
using GUI.Core.Views.FindStudentOrWorker;
using Spring.WinForms.Commands;

#endregion

namespace GUI.Core.Commands
{
    [RequireAnyPrivilege(Privilege.SearchStudents)]
    public class FindStudentCommand : BaseCommand
    {
        private IViewService viewService;


        [IsNotNull]
        public IViewService ViewService
        {
            set { viewService = value; }
        }


        protected override void ReallyRun()
        {
            viewService.ShowDocument(new BaseFindView<FindStudentViewPresenter>());
        }
    }
}
