/*
 * Pad that shows kinder groups. Loading fills the view from StudentService only when the user
 * holds KindersPad. Double-clicking a group opens the "KinderListView" document, with the group's
 * NameGroup as its argument.
 */
using Client;
using Contracts;
using Contracts.DTO.Kinder;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services;
using Spring.WinForms.Events;

namespace GUI.Core.Views.KinderPad
{
    public class KinderPadViewPresenter : Document
    {
        private const string title = "Дошкольные группы";
        private readonly IKinderPadView view;

        public IViewService ViewService { private get; set; }
        
        public IStudentService StudentService { private get; set; }

        public KinderPadViewPresenter(IKinderPadView view)
        {
            this.view = view;
            view.KinderGroupDoubleClick += view_KinderGroupDoubleClick;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // Without the privilege the tree is left empty, and no error is raised.
            if (RemoteHostInfo.Instance.User.HasAnyPrivilege(Privilege.KindersPad))
                view.GroupList = StudentService.GetKinderGroups();
        }

        private void view_KinderGroupDoubleClick(object sender, EventArgs<DtoKinderGroup> e)
        {
            // The argument is the group name string, not the group object or an id.
            ViewService.ShowDocument("KinderListView", e.Data.NameGroup);
        }

        public override string Title
        {
            get { return title; }
        }
    }
}
