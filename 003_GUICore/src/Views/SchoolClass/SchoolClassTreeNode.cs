/*
 * A tree node for one school class in the class list. Its label is "title (student count)", such
 * as "5A (24)", and the text is grey when the class has no students. It offers the class DTO as
 * drag data and accepts no drops.
 */
using System.Drawing;
using System.Windows.Forms;
using Contracts.DTO.SchoolClass;

namespace GUI.Core.Views.SchoolClass
{
    public class SchoolClassTreeNode: TreeNode, ISchoolClassListViewNode
    {
        public SchoolClassTreeNode(DtoSchoolClassPad schoolClass)
        {
            this.ForeColor = schoolClass.NumberOfStudents > 0 ? Color.Black : Color.Gray;
            SchoolClass = schoolClass;
            this.Text = schoolClass.SchoolClass.Title + " (" + schoolClass.NumberOfStudents + ")";
        }

        public DtoSchoolClassPad SchoolClass { get; private set; }


        #region Implementation of ISchoolClassListViewNode

        public DataObject DataObject
        {
            // Each call wraps the same DTO in a new DataObject so a drag carries the class itself.
            get { return new DataObject(SchoolClass); }
        }

        public DragDropEffects GetDragDropEffect(IDataObject dataObject)
        {
            // Every incoming drag is refused, whatever it carries.
            return DragDropEffects.None;
        }

        #endregion
    }
}
