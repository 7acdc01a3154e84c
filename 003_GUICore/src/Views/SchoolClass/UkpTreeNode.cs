/*
 * Tree node for a DtoUkp, captioned with its text, an "(УКП)" marker when IsUkp is set, and its
 * class count. It offers no drag data of its own, but it accepts a dropped class pad as a move
 * when that class isn't in the node yet.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.SchoolClass;

namespace GUI.Core.Views.SchoolClass
{
    public class UkpTreeNode : TreeNode, ISchoolClassListViewNode
    {
        public UkpTreeNode(DtoUkp ukp, Color color)
        {
            ForeColor = color;
            Ukp = ukp;
            // With IsUkp false the empty marker leaves two spaces, as in "Name  (3)".
            Text = string.Format("{0} {1} ({2})", ukp.Text, ukp.IsUkp ? "(УКП)" : string.Empty , ukp.Classes.Count);
        }
        public DtoUkp Ukp { get; private set; }

        #region SchoolClassListViewNode members

        public DataObject DataObject
        {
            get { return null; }
        }

        public DragDropEffects GetDragDropEffect(IDataObject dataObject)
        {
            if (dataObject != null)
            {
                object data = dataObject.GetData(typeof(DtoSchoolClassPad));
                if (data != null)
                {
                    var dtoClass = ((DtoSchoolClassPad) data).SchoolClass;
                    // For example, if the node holds classes with ids 5 and 8, a dropped class
                    // with id 8 gives None and one with id 9 gives Move.
                    if (Ukp.Classes.Count(t => t.Id == dtoClass.Id) == 0)
                        return DragDropEffects.Move;
                }
            }
            return DragDropEffects.None;
        }
        #endregion

    }
}
