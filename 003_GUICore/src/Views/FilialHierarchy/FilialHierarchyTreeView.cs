/*
 * A tree view for the filial hierarchy that supports dragging one node onto another. A drag starts
 * with the node's DataObject. While the pointer moves, the node under it is selected and asked
 * which drop effect it allows. On drop, the dragged DtoFilialsHierarchy and the target node's
 * Filial are passed to TryDrop subscribers. The tree does not move any nodes itself.
 */
using System;
using Contracts.DTO.FilialHierarchy;
using VelneLin.PersistentTreeView;

namespace GUI.Core.Views.FilialHierarchy
{
    public class FilialHierarchyTreeView : PersistentTreeView
    {
        public event Action<DtoFilialsHierarchy, DtoFilialsHierarchy> TryDrop;

        protected override void OnDragEnter(System.Windows.Forms.DragEventArgs e)
        {
            base.OnDragEnter(e);
            // Link is set on entry no matter what is dragged. OnDragOver then sets the effect from
            // the node under the pointer.
            e.Effect = System.Windows.Forms.DragDropEffects.Link;
        }

        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                // Screen coordinates from the event are converted to client coordinates before
                // hit-testing for a node.
                var clientPoint = PointToClient(new System.Drawing.Point(e.X, e.Y));
                var node = GetNodeAt(clientPoint) as FilialHierarchyTreeNode;
                if (node != null)
                {
                    // If the dragged data holds no DtoFilialsHierarchy, GetData yields null, and
                    // null is passed to TryDrop as the dragged item.
                    var data = (DtoFilialsHierarchy) e.Data.GetData(typeof (DtoFilialsHierarchy));
                    // Throws if TryDrop has no subscribers. That exception, and a failed cast of
                    // the dragged data, are passed to the program's exception handler by the catch below.
                    TryDrop(data, node.Filial);
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the application's thread exception handler instead of escaping
                // the drag-drop event.
                System.Windows.Forms.Application.OnThreadException(ex);
            }
        }

        protected override void OnDragOver(System.Windows.Forms.DragEventArgs e)
        {
            var clientPoint = PointToClient(new System.Drawing.Point(e.X, e.Y));
            var node = GetNodeAt(clientPoint) as FilialHierarchyTreeNode;
            // Away from a filial node, neither the selection nor the effect is changed.
            if (node != null)
            {
                SelectedNode = node;
                e.Effect = node.GetDragDropEffect(e.Data);
            }
        }

        protected override void OnItemDrag(System.Windows.Forms.ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            // A drag starts only from a FilialHierarchyTreeNode that has a non-null DataObject.
            // Other items give no drag.
            var node = e.Item as FilialHierarchyTreeNode;
            if (node != null)
            {
                var data = node.DataObject;
                if (data != null)
                {
                    DoDragDrop(data, System.Windows.Forms.DragDropEffects.All);
                }
            }
        }
    }
}
