/*
 * Tree node for a profile group, captioned with its text and count and greyed out at count zero.
 * It offers the profile group as drag data and never accepts a drop.
 */
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.Profile;

namespace GUI.Core.Views.SchoolClass
{
    public class ProfileGroupTreeNode : TreeNode, ISchoolClassListViewNode
    {
        public DtoProfileGroup ProfileGroup { get; private set; }

        public ProfileGroupTreeNode(DtoProfileGroup profileGroup)
        {
            ProfileGroup = profileGroup;
            ForeColor = ProfileGroup.Count > 0 ? Color.Black : Color.Gray;
            // For example, text "Физмат" with count 12 gives "Физмат (12)".
            Text = string.Format("{0} ({1})", ProfileGroup.Text, ProfileGroup.Count);
        }

        #region SchoolClassListViewNode members

        public DataObject DataObject
        {
            get { return new DataObject(ProfileGroup); }
        }

        public DragDropEffects GetDragDropEffect(IDataObject dataObject)
        {
            return DragDropEffects.None;
        }

        #endregion
    }
}
