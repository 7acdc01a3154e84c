using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.OuPassport
{
    /// <summary>
    /// The OU's properties: the tree of their folders and a grid of the chosen folder's
    /// properties, whose values are edited in place. A folder holding a wrong value is red.
    /// </summary>
    public class OuDescriptionView : EditableDocumentView, IOuDescriptionView
    {
        private readonly TreeView folderTree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
        private readonly DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
        private DtoPropertyFolder propertyFolder;
        private ICollection<DtoOuProperty> currentProperties;
        private EnumDict<OuPropertyTypeDataType, OuPropertyTypeDataTypeEx> dataTypes;
        private bool filling;

        public OuDescriptionView()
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
                        PropertyFolderChanged(this, new EventArgs<DtoPropertyFolder>((DtoPropertyFolder)e.Node.Tag));
                };
            grid.CellValueChanged += (sender, e) =>
                {
                    if (filling || e.RowIndex < 0) return;
                    var value = grid.Rows[e.RowIndex].Cells[1].Value;
                    ((DtoOuProperty)grid.Rows[e.RowIndex].Tag).Data = value == null ? null : value.ToString();
                    FireValidate();
                };
            Presenter = new OuDescriptionViewPresenter(this);
        }

        public DtoPropertyFolder PropertyFolder
        {
            get { return propertyFolder; }
            set
            {
                propertyFolder = value;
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

        private static TreeNode Node(DtoPropertyFolder folder)
        {
            var node = new TreeNode(folder.Text) { Tag = folder };
            if (folder.Children != null)
                node.Nodes.AddRange(folder.Children.Select(Node).ToArray());
            return node;
        }

        public EnumDict<OuPropertyTypeDataType, OuPropertyTypeDataTypeEx> DataTypes
        {
            set { dataTypes = value; }
        }

        public EnumDict<OuPropertyType, OuPropertyTypeEx> PropertyNames { private get; set; }

        public ICollection<DtoOuProperty> CurrentProperties
        {
            get { return currentProperties; }
            set
            {
                currentProperties = value;
                filling = true;
                grid.Rows.Clear();
                foreach (var property in value ?? new DtoOuProperty[0])
                {
                    var name = PropertyNames == null ? null : PropertyNames[property.OuPropertyType.Key];
                    var dataType = dataTypes == null ? null : dataTypes[property.DbType];
                    int row = grid.Rows.Add(name == null ? property.OuPropertyType.Text : name.Text, property.Data,
                                            dataType == null ? property.DbType.ToString() : dataType.Text);
                    grid.Rows[row].Tag = property;
                }
                filling = false;
            }
        }

        public void RefreshFolderColors()
        {
            foreach (var node in Nodes(folderTree.Nodes))
                node.ForeColor = ((DtoPropertyFolder)node.Tag).HasErrors ? Color.Red : folderTree.ForeColor;
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Nodes(node.Nodes)) yield return child;
            }
        }

        public DtoPropertyFolder CurrentFolder
        {
            get { return folderTree.SelectedNode == null ? null : (DtoPropertyFolder)folderTree.SelectedNode.Tag; }
        }

        public event EventHandler<EventArgs<DtoPropertyFolder>> PropertyFolderChanged;

        public override void OnSaving()
        {
            grid.EndEdit();
            base.OnSaving();
        }
    }
}
