/*
 * Tree node for one kinder group, labelled with its name and count and greyed when the count is
 * zero. A group named "A" with no kinders shows "A (0)" in gray. The node keeps the group so
 * double-clicks can use it.
 */
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Kinder;

namespace GUI.Core.Views.KinderPad
{
    public class KinderGroupTreeNode : TreeNode
    {
        private readonly DtoKinderGroup kinderGroup;

        public KinderGroupTreeNode(DtoKinderGroup kinderGroup)
        {
            ForeColor = kinderGroup.KinderCount > 0 ? Color.Black : Color.Gray;
            this.kinderGroup = kinderGroup;
            Text = string.Format("{0} ({1})", kinderGroup.NameGroup, kinderGroup.KinderCount);
        }

        public DtoKinderGroup KinderGroup { get { return kinderGroup; } }
    }
}
