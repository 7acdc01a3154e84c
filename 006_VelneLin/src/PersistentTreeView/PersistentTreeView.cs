using System.Collections.Generic;
using System.Windows.Forms;

namespace VelneLin.PersistentTreeView
{
    /// <summary>
    /// Tree view that remembers which nodes were expanded and which was selected, by node key, so
    /// the state comes back after the nodes are rebuilt.
    /// </summary>
    public class PersistentTreeView : TreeView
    {
        private readonly HashSet<string> expandedKeys = new HashSet<string>();
        private string selectedKey;

        public PersistentTreeView()
        {
            MakeNodeKey = node => node.FullPath;
        }

        /// <summary>
        /// Builds the key a node's state is saved under; the node's path by default.
        /// </summary>
        public MakeNodeKeyDelegate MakeNodeKey { get; set; }

        public void SaveNodesState()
        {
            expandedKeys.Clear();
            selectedKey = SelectedNode == null ? null : MakeNodeKey(SelectedNode);
            SaveNodesState(Nodes);
        }

        private void SaveNodesState(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.IsExpanded)
                    expandedKeys.Add(MakeNodeKey(node));
                SaveNodesState(node.Nodes);
            }
        }

        public void RestoreNodeStates()
        {
            BeginUpdate();
            RestoreNodeStates(Nodes);
            EndUpdate();
        }

        private void RestoreNodeStates(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                string key = MakeNodeKey(node);
                if (expandedKeys.Contains(key))
                    node.Expand();
                if (key == selectedKey)
                    SelectedNode = node;
                RestoreNodeStates(node.Nodes);
            }
        }
    }
}
