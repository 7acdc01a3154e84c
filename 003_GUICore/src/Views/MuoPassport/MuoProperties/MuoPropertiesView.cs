using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.MuoPassport.MuoProperties
{
    /// <summary>
    /// The MUO's properties: the tree of their folders and a grid of the chosen folder's
    /// properties, whose values are edited in place. A folder holding a wrong value is red.
    /// </summary>
    public class MuoPropertiesView : EditableDocumentView, IMuoPropertiesView
    {
        private readonly TreeView folderTree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
        private readonly DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
        private DtoMuoPropertyFolder propertyFolder;
        private ICollection<DtoMuoProperty> currentProperties;
        private EnumDict<MuoPropertyType, MuoPropertyTypeEx> propertyTypes;
        private EnumDict<MuoPropertyTypeDataType, MuoPropertyTypeDataTypeEx> dataTypes;
        private bool filling;
        private readonly Dictionary<MuoPropertyFolder, bool> wrongFolders = new Dictionary<MuoPropertyFolder, bool>();

        public MuoPropertiesView()
        {
            grid.Columns.Add("Name", "Характеристика");
            grid.Columns.Add("Data", "Значение");
            grid.Columns.Add("DataType", "Тип данных");
            grid.Columns[0].ReadOnly = grid.Columns[2].ReadOnly = true;
            Controls.Add(grid);
            Controls.Add(folderTree);
            folderTree.AfterSelect += (sender, e) =>
                {
                    if (!filling && PropertyFolderChanged != null)
                        PropertyFolderChanged(this, new EventArgs<DtoMuoPropertyFolder>((DtoMuoPropertyFolder)e.Node.Tag));
                };
            grid.CellValueChanged += (sender, e) =>
                {
                    if (filling || e.RowIndex < 0) return;
                    var value = grid.Rows[e.RowIndex].Cells[1].Value;
                    ((DtoMuoProperty)grid.Rows[e.RowIndex].Tag).Data = value == null ? null : value.ToString();
                    FireValidate();
                };
            Presenter = new MuoPropertiesViewPresenter(this);
        }

        public DtoMuoPropertyFolder PropertyFolder
        {
            get { return propertyFolder; }
            set
            {
                propertyFolder = value;
                wrongFolders.Clear();
                filling = true;
                folderTree.Nodes.Clear();
                if (value != null)
                {
                    folderTree.Nodes.Add(Node(value));
                    folderTree.ExpandAll();
                    folderTree.SelectedNode = folderTree.Nodes[0];
                }
                filling = false;
            }
        }

        private static TreeNode Node(DtoMuoPropertyFolder folder)
        {
            var node = new TreeNode(folder.Text) { Tag = folder };
            if (folder.Children != null)
                node.Nodes.AddRange(folder.Children.Select(Node).ToArray());
            return node;
        }

        public EnumDict<MuoPropertyType, MuoPropertyTypeEx> PropertyTypes
        {
            set { propertyTypes = value; }
        }

        public EnumDict<MuoPropertyTypeDataType, MuoPropertyTypeDataTypeEx> DataTypes
        {
            set { dataTypes = value; }
        }

        public ICollection<DtoMuoProperty> CurrentProperties
        {
            get { return currentProperties; }
            set
            {
                currentProperties = value;
                filling = true;
                grid.Rows.Clear();
                foreach (var property in value ?? new DtoMuoProperty[0])
                {
                    var type = propertyTypes == null ? null : propertyTypes[property.MuoPropertyType];
                    var dataType = dataTypes == null ? null : dataTypes[property.DbType];
                    int row = grid.Rows.Add(type == null ? property.MuoPropertyType.ToString() : type.Text, property.Data,
                                            dataType == null ? property.DbType.ToString() : dataType.Text);
                    grid.Rows[row].Tag = property;
                }
                filling = false;
            }
        }

        /// <summary>
        /// The folder shown is marked when one of its values is wrong; a folder shown before keeps
        /// its mark.
        /// </summary>
        public void RefreshFolderColors()
        {
            if (folderTree.SelectedNode != null && currentProperties != null)
                wrongFolders[((DtoMuoPropertyFolder)folderTree.SelectedNode.Tag).Key] = currentProperties.Any(p => !p.Validate());
            foreach (var node in Nodes(folderTree.Nodes))
            {
                bool wrong;
                wrongFolders.TryGetValue(((DtoMuoPropertyFolder)node.Tag).Key, out wrong);
                node.ForeColor = wrong ? Color.Red : folderTree.ForeColor;
            }
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Nodes(node.Nodes)) yield return child;
            }
        }

        public event EventHandler<EventArgs<DtoMuoPropertyFolder>> PropertyFolderChanged;

        public override void OnSaving()
        {
            grid.EndEdit();
            base.OnSaving();
        }
    }
}
