using System.Collections.Generic;
using System.Windows.Forms;
using GUI.Core.Documents;

namespace GUI.Core.Views.OuPassport
{
    /// <summary>
    /// What the OU's and the MUO's property views share: the tree of the property folders and a
    /// grid of the chosen folder's properties, whose values are edited in place.
    /// </summary>
    public abstract class PropertyFoldersView : EditableDocumentView
    {
        protected readonly TreeView folderTree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
        protected readonly DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
        protected bool filling;

        protected PropertyFoldersView()
        {
            grid.Columns.Add("Name", "Характеристика");
            grid.Columns.Add("Data", "Значение");
            grid.Columns.Add("DataType", "Тип данных");
            grid.Columns[0].ReadOnly = grid.Columns[2].ReadOnly = true;
            Controls.Add(grid);
            Controls.Add(folderTree);
            folderTree.AfterSelect += (sender, e) =>
                {
                    if (!filling) FolderSelected(e.Node.Tag);
                };
            grid.CellValueChanged += (sender, e) =>
                {
                    if (filling || e.RowIndex < 0) return;
                    var value = grid.Rows[e.RowIndex].Cells[1].Value;
                    DataChanged(grid.Rows[e.RowIndex].Tag, value == null ? null : value.ToString());
                    FireValidate();
                };
        }

        /// <summary>
        /// A folder the user chose in the tree.
        /// </summary>
        protected abstract void FolderSelected(object folder);

        /// <summary>
        /// A property whose value the user edited in the grid.
        /// </summary>
        protected abstract void DataChanged(object property, string data);

        /// <summary>
        /// Shows the folder tree with its root chosen, without telling of the choice.
        /// </summary>
        protected void ShowFolders(TreeNode root)
        {
            filling = true;
            folderTree.Nodes.Clear();
            if (root != null)
            {
                folderTree.Nodes.Add(root);
                folderTree.ExpandAll();
                folderTree.SelectedNode = folderTree.Nodes[0];
            }
            filling = false;
        }

        protected static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Nodes(node.Nodes)) yield return child;
            }
        }

        public override void OnSaving()
        {
            grid.EndEdit();
            base.OnSaving();
        }
    }
}
