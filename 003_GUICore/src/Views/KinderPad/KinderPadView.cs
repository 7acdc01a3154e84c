/*
 * Tree of kinder groups. The GroupList setter replaces all nodes with one KinderGroupTreeNode per
 * group. Double-clicking a group node raises KinderGroupDoubleClick with that node's
 * DtoKinderGroup, which the presenter created in the constructor handles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Kinder;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.KinderPad
{
    public partial class KinderPadView : DocumentViewBase, IKinderPadView
    {
        public KinderPadView()
        {
            InitializeComponent();
            kinderGroupView.NodeMouseDoubleClick += kinderGroupView_NodeMouseDoubleClick;
            Presenter = new KinderPadViewPresenter(this);
        }

        public IList<DtoKinderGroup> GroupList
        {
            set
            {
                // Clearing first makes each assignment replace the tree rather than append to it.
                // A null list fails at the foreach.
                kinderGroupView.Nodes.Clear();
                foreach (DtoKinderGroup item in value)
                {
                    kinderGroupView.Nodes.Add(new KinderGroupTreeNode(item));
                }
            }
        }
        private void kinderGroupView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only group nodes raise the event; any other node type is ignored.
            if (e.Node is KinderGroupTreeNode)
                OnGroupDoubleClick(((KinderGroupTreeNode)e.Node).KinderGroup);
        }

        private event EventHandler<EventArgs<DtoKinderGroup>> kinderGroupDoubleClickHandler;

        public event EventHandler<EventArgs<DtoKinderGroup>> KinderGroupDoubleClick
        {
            add { kinderGroupDoubleClickHandler += value; }
            remove { kinderGroupDoubleClickHandler -= value; }
        }

        private void OnGroupDoubleClick(DtoKinderGroup kinderGroup)
        {
            // Nothing is raised when there are no subscribers.
            if (kinderGroupDoubleClickHandler != null)
                kinderGroupDoubleClickHandler(this, new EventArgs<DtoKinderGroup>(kinderGroup));
        }
    }
}
