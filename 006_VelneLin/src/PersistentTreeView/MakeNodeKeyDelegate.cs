/*
 * Delegate type for any method that turns a Windows Forms TreeNode into a string.
 */
using System.Windows.Forms;

namespace VelneLin.PersistentTreeView
{
    public delegate string MakeNodeKeyDelegate(TreeNode node);
}
