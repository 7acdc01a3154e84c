/*
 * Shows an OU's property folders as a tree, and the selected folder's properties as a grid, on top
 * of PropertyFoldersView. Choosing a folder raises PropertyFolderChanged for
 * OuDescriptionViewPresenter, which it creates. The presenter answers by setting
 * CurrentProperties. Cell edits are written straight into the property objects, which the
 * presenter later validates and saves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Spring.WinForms.Events;

namespace GUI.Core.Views.OuPassport
{
    /// <summary>
    /// The OU's properties: the tree of their folders and a grid of the chosen folder's
    /// properties, whose values are edited in place. A folder holding a wrong value is red.
    /// </summary>
    public class OuDescriptionView : PropertyFoldersView, IOuDescriptionView
    {
        private DtoPropertyFolder propertyFolder;
        private ICollection<DtoOuProperty> currentProperties;
        private EnumDict<OuPropertyTypeDataType, OuPropertyTypeDataTypeEx> dataTypes;

        public OuDescriptionView()
        {
            Presenter = new OuDescriptionViewPresenter(this);
        }

        public DtoPropertyFolder PropertyFolder
        {
            get { return propertyFolder; }
            set
            {
                propertyFolder = value;
                // The whole folder tree is rebuilt from the root folder given, and null is passed
                // on as no node.
                ShowFolders(value == null ? null : Node(value));
            }
        }

        protected override void FolderSelected(object folder)
        {
            if (PropertyFolderChanged != null)
                PropertyFolderChanged(this, new EventArgs<DtoPropertyFolder>((DtoPropertyFolder)folder));
        }

        /// <summary>
        /// The edited text goes onto the property object that the presenter caches, so the edit
        /// stays when another folder is shown.
        /// </summary>
        protected override void DataChanged(object property, string data)
        {
            ((DtoOuProperty)property).Data = data;
        }

        private static TreeNode Node(DtoPropertyFolder folder)
        {
            // The folder is stored in the node's Tag; CurrentFolder and RefreshFolderColors read
            // it back from there.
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
                // The filling flag stays on while the rows are cleared and refilled.
                filling = true;
                grid.Rows.Clear();
                foreach (var property in value ?? new DtoOuProperty[0])
                {
                    // The name and type captions come from the dictionaries when these are set.
                    // Otherwise the property type's own Text and the data type's enum name are
                    // shown.
                    var name = PropertyNames == null ? null : PropertyNames[property.OuPropertyType.Key];
                    var dataType = dataTypes == null ? null : dataTypes[property.DbType];
                    int row = grid.Rows.Add(name == null ? property.OuPropertyType.Text : name.Text, property.Data,
                                            dataType == null ? property.DbType.ToString() : dataType.Text);
                    // Each row carries its property in Tag.
                    grid.Rows[row].Tag = property;
                }
                filling = false;
            }
        }

        public void RefreshFolderColors()
        {
            // A folder whose HasErrors is true turns red; any other folder gets the tree's own
            // color.
            foreach (var node in Nodes(folderTree.Nodes))
                node.ForeColor = ((DtoPropertyFolder)node.Tag).HasErrors ? Color.Red : folderTree.ForeColor;
        }

        public DtoPropertyFolder CurrentFolder
        {
            get { return folderTree.SelectedNode == null ? null : (DtoPropertyFolder)folderTree.SelectedNode.Tag; }
        }

        public event EventHandler<EventArgs<DtoPropertyFolder>> PropertyFolderChanged;
    }
}
