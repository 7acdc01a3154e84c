/*
 * Checks that PersistentTreeView brings back expanded and selected nodes after its nodes are
 * cleared and rebuilt. SaveNodesState has to run before the old nodes are cleared, and
 * RestoreNodeStates after the new ones are added.
 */
using System.Windows.Forms;
using VelneLin.PersistentTreeView;
using Xunit;

namespace Tests.VelneLin
{
    [Collection("VelneLin WinForms")]
    public class PersistentTreeViewTests
    {
        /// <summary>
        /// Builds new node objects on each call, so the rebuilt tree shares only texts and
        /// positions with the saved one.
        /// </summary>
        private static TreeNode Branches()
        {
            return new TreeNode("Район", new[]
            {
                new TreeNode("Школа 1", new[] { new TreeNode("Филиал 1") }),
                new TreeNode("Школа 2", new[] { new TreeNode("Филиал 2") })
            });
        }

        [Fact]
        public void ExpandedAndSelectedNodesComeBackAfterTheTreeIsRebuilt()
        {
            using (Form form = new Form())
            {
                PersistentTreeView tree = new PersistentTreeView();
                form.Controls.Add(tree);
                form.Show();
                tree.Nodes.Add(Branches());
                // The root and the second school are expanded, and the first school is left
                // collapsed. The restore must then keep that difference.
                tree.Nodes[0].Expand();
                tree.Nodes[0].Nodes[1].Expand();
                tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0];

                tree.SaveNodesState();
                tree.Nodes.Clear();
                tree.Nodes.Add(Branches());
                // The test expects the selection to come back on the rebuilt branch under the
                // second school.
                tree.RestoreNodeStates();

                Assert.True(tree.Nodes[0].IsExpanded);
                Assert.False(tree.Nodes[0].Nodes[0].IsExpanded);
                Assert.True(tree.Nodes[0].Nodes[1].IsExpanded);
                Assert.Equal("Филиал 2", tree.SelectedNode.Text);
            }
        }
    }
}
