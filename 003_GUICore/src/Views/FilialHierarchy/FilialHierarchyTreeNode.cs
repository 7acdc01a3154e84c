namespace GUI.Core.Views.FilialHierarchy
{
    using System.Windows.Forms;

    using Contracts.DTO;
    using Contracts.DTO.FilialHierarchy;

    /// <summary>
    /// Соответствует узлу дерева.
    /// </summary>
    public class FilialHierarchyTreeNode : TreeNode
    {
        ///<summary>
        ///Создает новый экземпляр класса.
        ///</summary>
        /// <param name="filial">Филиал.</param>
        public FilialHierarchyTreeNode(DtoFilialsHierarchy filial)
        {
            this.Filial = filial;
            this.Text = filial.ShortText;
            this.ToolTipText = filial.Text;
        }

        /// <summary>
        /// Gets the filial.
        /// </summary>
        /// <value>The filial.</value>
        public DtoFilialsHierarchy Filial { get; private set; }

        /// <summary>
        /// Gets the data object.
        /// </summary>
        /// <value>The data object.</value>
        public DataObject DataObject
        {
            // The DTO itself is the drag payload; GetDragDropEffect reads it back by
            // typeof(DtoFilialsHierarchy), so both sides must use that exact type.
            get { return new DataObject(this.Filial); }
        }

        /// <summary>
        /// Gets the drag drop effect.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <returns><see cref="DragDropEffects"/></returns>
        public DragDropEffects GetDragDropEffect(IDataObject dataObject)
        {
            if (dataObject != null)
            {
                DtoFilialsHierarchy data = dataObject.GetData(typeof(DtoFilialsHierarchy)) as DtoFilialsHierarchy;
                if (!DtoIdentified.Equals(data, null))
                {
                    // A move is offered only if the dragged item is not this node, this node's
                    // type accepts its type, and it is not already a direct child here. Otherwise
                    // the result is None.
                    if (!DtoIdentified.Equals(this.Filial, data) && this.Filial.Type.CanAccept(data.Type)
                        && !this.Filial.Ous.Contains(data))
                    {
                        return DragDropEffects.Move;
                    }
                }
            }

            return DragDropEffects.None;
        }
    }
}
