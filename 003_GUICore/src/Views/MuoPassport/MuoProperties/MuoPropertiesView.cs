/*
 * Shows the MUO's property folders in the inherited tree and the chosen folder's properties in the
 * inherited grid. Type and data-type captions come from dictionaries the presenter sets
 * beforehand. Selecting a folder raises PropertyFolderChanged, and the presenter answers by
 * setting CurrentProperties; an edited cell's text is stored in that property's Data.
 * RefreshFolderColors keeps one flag per folder key, cleared when a new root is set, and paints
 * flagged folders red.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using GUI.Core.Views.OuPassport;
using Spring.WinForms.Events;

namespace GUI.Core.Views.MuoPassport.MuoProperties
{
    /// <summary>
    /// The MUO's properties: the tree of their folders and a grid of the chosen folder's
    /// properties, whose values are edited in place. A folder holding a wrong value is red.
    /// </summary>
    public class MuoPropertiesView : PropertyFoldersView, IMuoPropertiesView
    {
        private DtoMuoPropertyFolder propertyFolder;
        private ICollection<DtoMuoProperty> currentProperties;
        private EnumDict<MuoPropertyType, MuoPropertyTypeEx> propertyTypes;
        private EnumDict<MuoPropertyTypeDataType, MuoPropertyTypeDataTypeEx> dataTypes;
        /// <summary>
        /// Keyed by folder key; a folder not yet checked has no entry and counts as right.
        /// </summary>
        private readonly Dictionary<MuoPropertyFolder, bool> wrongFolders = new Dictionary<MuoPropertyFolder, bool>();

        public MuoPropertiesView()
        {
            Presenter = new MuoPropertiesViewPresenter(this);
        }

        public DtoMuoPropertyFolder PropertyFolder
        {
            get { return propertyFolder; }
            set
            {
                propertyFolder = value;
                // A new root drops the old marks, so they do not carry over to the new tree.
                wrongFolders.Clear();
                // A null root passes null instead of building a node.
                ShowFolders(value == null ? null : Node(value));
            }
        }

        protected override void FolderSelected(object folder)
        {
            if (PropertyFolderChanged != null)
                PropertyFolderChanged(this, new EventArgs<DtoMuoPropertyFolder>((DtoMuoPropertyFolder)folder));
        }

        /// <summary>
        /// The object is cast to DtoMuoProperty and the cell's text goes straight into its Data.
        /// </summary>
        protected override void DataChanged(object property, string data)
        {
            ((DtoMuoProperty)property).Data = data;
        }

        /// <summary>
        /// Recursive: each child folder becomes a child node, and a folder with null Children
        /// becomes a leaf. The Tag keeps the folder so that selection and colouring can get it
        /// back.
        /// </summary>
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
                // filling is true only while the grid is refilled, so the rows added here are not
                // treated as edits.
                filling = true;
                grid.Rows.Clear();
                // A null list leaves the grid empty.
                foreach (var property in value ?? new DtoMuoProperty[0])
                {
                    // Without dictionaries, or where a lookup gives null, the enum's own name is
                    // shown instead.
                    var type = propertyTypes == null ? null : propertyTypes[property.MuoPropertyType];
                    var dataType = dataTypes == null ? null : dataTypes[property.DbType];
                    int row = grid.Rows.Add(type == null ? property.MuoPropertyType.ToString() : type.Text, property.Data,
                                            dataType == null ? property.DbType.ToString() : dataType.Text);
                    // The row keeps its property, which is what gets edited.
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
            // Only the selected folder is rechecked, and it is flagged if any of its properties
            // fails Validate. If folder A is left with a bad value and B is selected, A stays red
            // until A is checked again.
            if (folderTree.SelectedNode != null && currentProperties != null)
                wrongFolders[((DtoMuoPropertyFolder)folderTree.SelectedNode.Tag).Key] = currentProperties.Any(p => !p.Validate());
            foreach (var node in Nodes(folderTree.Nodes))
            {
                bool wrong;
                wrongFolders.TryGetValue(((DtoMuoPropertyFolder)node.Tag).Key, out wrong);
                // Unflagged folders take the tree's own colour, which also clears an earlier red.
                node.ForeColor = wrong ? Color.Red : folderTree.ForeColor;
            }
        }

        public event EventHandler<EventArgs<DtoMuoPropertyFolder>> PropertyFolderChanged;
    }
}
