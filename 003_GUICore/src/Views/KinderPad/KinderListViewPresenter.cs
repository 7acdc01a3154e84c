/*
 * Loads the kinders of one group, whose name is passed as the document argument, and gives them to
 * the view. When the view raises ShowKinder it opens that kinder's card through ViewService.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using GUI.Core.Services;

namespace GUI.Core.Views.KinderPad
{
    public class KinderListViewPresenter : Document
    {
        private readonly IKinderListView view;

        public IStudentService StudentService { private get; set; }

        public IViewService ViewService { private get; set; }

        private string title = "Дошкольники";

        public KinderListViewPresenter(IKinderListView view)
        {
            this.view = view;
            view.ShowKinder += ShowKinder;
        }

        private void ShowKinder(DtoNewKinder kinder)
        {
            // ViewService must be assigned before the first double-click, since only the kinder's
            // Id is passed on.
            ViewService.ShowKinderLKarta(kinder.Id);
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The argument must be a non-null string group name; any other type fails the cast
            // below.
            KAssert.IsNotNull(obj);
            string groupName = (string)obj;

            IList<DtoNewKinder> kinderList = StudentService.GetKinderListByGroup(groupName);
            view.KinderList = kinderList;

            // An empty group keeps the default title. Otherwise the title comes from the first
            // kinder's Group.
            if (kinderList.Count != 0)
                title = "Группа " + kinderList[0].Group;
        }

        public override string Title
        {
            get { return title; }
        }
    }
}
