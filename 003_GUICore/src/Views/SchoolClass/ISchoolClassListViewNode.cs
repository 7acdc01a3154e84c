/*
 * Node for drag and drop: exposes its DataObject and picks a DragDropEffects value for incoming
 * data.
 */
using System.Windows.Forms;

namespace GUI.Core.Views.SchoolClass
{
    public interface ISchoolClassListViewNode
    {
        DataObject DataObject { get; }
        DragDropEffects GetDragDropEffect(IDataObject dataObject);
    }
}
