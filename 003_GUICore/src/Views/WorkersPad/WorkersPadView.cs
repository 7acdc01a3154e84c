/*
 * Builds a docked tree with three fixed roots (jobs, new workers, dismissed workers) and turns
 * double clicks on its nodes into three events. Write-only properties rebuild the job children and
 * rewrite the two count labels. The presenter is created last in the constructor, after the tree
 * and its handler are in place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.WorkersPad;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.WorkersPad
{
    /// <summary>
    /// The staff pad: a tree of the OU's jobs with their head counts, then the new and the
    /// dismissed workers. A double click on a node opens its list of workers.
    /// </summary>
    public class WorkersPadView : DocumentViewBase, IWorkersPadView
    {
        private readonly TreeView jobsTree = new TreeView { Dock = DockStyle.Fill };
        private readonly TreeNode jobsNode = new TreeNode("Должности");
        private readonly TreeNode newWorkersNode = new TreeNode("Новые работники");
        private readonly TreeNode oldWorkersNode = new TreeNode("Уволенные работники");

        public WorkersPadView()
        {
            // Root order is fixed here: jobs first, then new, then dismissed workers.
            jobsTree.Nodes.AddRange(new[] { jobsNode, newWorkersNode, oldWorkersNode });
            jobsTree.NodeMouseDoubleClick += jobsTree_NodeMouseDoubleClick;
            Controls.Add(jobsTree);
            Presenter = new WorkersPadViewPresenter(this);
        }

        public IList<DtoJobsTreeItem> JobsTreeItems
        {
            set
            {
                // Clearing first makes each assignment replace the job list rather than append to
                // it.
                jobsNode.Nodes.Clear();
                foreach (var item in value)
                {
                    // The Tag keeps the item so the double-click handler can hand it back; e.g.
                    // title "Cook", an empty prefix and 3 workers give "Cook (3)".
                    jobsNode.Nodes.Add(new TreeNode(string.Format("{0}{1} ({2})", item.JobTitle, item.JobType.JobTypePrefix(), item.WorkersCount)) { Tag = item });
                }
                jobsNode.Expand();
            }
        }

        public int NewWorkersCount
        {
            // The whole label is rewritten each time, so a value of 5 shows the fixed caption
            // followed by " (5)".
            set { newWorkersNode.Text = string.Format("Новые работники ({0})", value); }
        }

        public int OldWorkersCount
        {
            set { oldWorkersNode.Text = string.Format("Уволенные работники ({0})", value); }
        }

        /// <summary>
        /// Only builds the list view with its title; whoever calls it decides where it is shown.
        /// </summary>
        public IDocumentView CreateWorkerListDocumentView(string title)
        {
            return new WorkerListView(title);
        }

        private void jobsTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only job children carry a DtoJobsTreeItem tag, so a double click on the jobs root
            // raises nothing; with no subscriber the matching event is skipped too.
            if (e.Node.Tag is DtoJobsTreeItem && ShowWorkersByJob != null)
                ShowWorkersByJob(this, new EventArgs<DtoJobsTreeItem>((DtoJobsTreeItem) e.Node.Tag));
            else if (e.Node == newWorkersNode && ShowNewWorkers != null)
                ShowNewWorkers(this, EventArgs.Empty);
            else if (e.Node == oldWorkersNode && ShowOldWorkers != null)
                ShowOldWorkers(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs<DtoJobsTreeItem>> ShowWorkersByJob;
        public event EventHandler ShowNewWorkers;
        public event EventHandler ShowOldWorkers;
    }
}
