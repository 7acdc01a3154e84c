/*
 * Tree node for a class type's external-study entry, showing its count in the caption and greyed
 * out when the count is zero. It offers the class type as its drag data and never accepts a drop.
 */
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Dictionaries;

namespace GUI.Core.Views.SchoolClass
{
    public class ExternsTreeNode : TreeNode, ISchoolClassListViewNode
    {
        public ExternsTreeNode(ClassType classType, long count)
        {
            // For example, a count of 0 gives grey text and a count of 3 gives black.
            ForeColor = count > 0 ? Color.Black : Color.Gray;
            ClassType = classType;
            Count = count;
            Text = string.Format("Экстернат {0} ({1})", ClassType.GetClassText(), Count);
        }

        public ClassType ClassType { get; private set; }
        public long Count { get; private set; }

        #region SchoolClassListViewNode members

        public DataObject DataObject
        {
            get { return new DataObject(ClassType); }
        }

        public DragDropEffects GetDragDropEffect(IDataObject dataObject)
        {
            return DragDropEffects.None;
        }

        #endregion
    }
}
