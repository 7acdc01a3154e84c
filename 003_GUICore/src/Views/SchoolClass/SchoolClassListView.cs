/*
 * Shows the school classes in a tree with five fixed root branches whose children are rebuilt from
 * the lists the presenter passes to SetLists. The root branch of the selected node picks which add
 * event the Add button raises. Through the allowAdd and allowRemove maps filled by the Allow*
 * setters, that branch also decides whether Add and Remove are enabled. enableButtons reruns after
 * every selection change, refill and permission change. Remove and double-click pick their event
 * from the node's type, Tag and parent. A drag starts from any node exposing a data object, the
 * node under the cursor decides the allowed effect, and a drop of a DtoSchoolClassPad on a
 * UkpTreeNode raises TryAddClassToComplect or TryAddClassToUkp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Profile;
using Contracts.DTO.SchoolClass;
using GUI.Core.Documents;
using Spring.WinForms.Events;

namespace GUI.Core.Views.SchoolClass
{
    /// <summary>
    /// The school class pad: one branch each for the classes, class complects, UKPs, profile groups
    /// and externs. Add and remove act on the branch of the selected node; a class dragged onto a
    /// complect or UKP is offered to it.
    /// </summary>
    public class SchoolClassListView : DocumentViewBase, ISchoolClassListView
    {
        /// <summary>
        /// AllowDrop makes the tree a drop target for its own drags; HideSelection = false keeps
        /// the selected node highlighted while focus is on the toolbar buttons.
        /// </summary>
        private readonly SchoolClassesTreeView tree = new SchoolClassesTreeView { Dock = DockStyle.Fill, AllowDrop = true, HideSelection = false };
        private readonly ToolStripButton addButton = new ToolStripButton("Добавить");
        private readonly ToolStripButton removeButton = new ToolStripButton("Удалить");
        private readonly TreeNode classesNode = new TreeNode("Классы");
        private readonly TreeNode complectsNode = new TreeNode("Класс-комплекты");
        private readonly TreeNode ukpsNode = new TreeNode("УКП");
        private readonly TreeNode profileGroupsNode = new TreeNode("Профильные группы");
        private readonly TreeNode externsNode = new TreeNode("Экстернат");
        /// <summary>
        /// Keyed by root branch node; a branch without an entry counts as not allowed, so both
        /// buttons stay disabled until the presenter sets the Allow* properties, and externsNode
        /// never gets an add entry.
        /// </summary>
        private readonly Dictionary<TreeNode, bool> allowAdd = new Dictionary<TreeNode, bool>();
        private readonly Dictionary<TreeNode, bool> allowRemove = new Dictionary<TreeNode, bool>();

        public SchoolClassListView()
        {
            var toolStrip = new ToolStrip();
            toolStrip.Items.AddRange(new ToolStripItem[] { addButton, removeButton });
            Controls.Add(tree);
            Controls.Add(toolStrip);
            // The roots are plain TreeNode objects with no Tag, so remove, double-click and drop
            // match none of them.
            tree.Nodes.AddRange(new[] { classesNode, complectsNode, ukpsNode, profileGroupsNode, externsNode });
            tree.NodeMouseDoubleClick += (sender, e) => nodeDoubleClick(e.Node);
            tree.AfterSelect += delegate { enableButtons(); };
            tree.ItemDrag += treeItemDrag;
            tree.DragOver += treeDragOver;
            tree.DragDrop += treeDragDrop;
            addButton.Click += addClick;
            removeButton.Click += removeClick;
            // The presenter is created only after all handlers are wired, and the final
            // enableButtons disables both buttons since nothing is selected yet.
            Presenter = new SchoolClassListViewPresenter(this);
            enableButtons();
        }

        public event EventHandler<EventArgs<DtoSchoolClassPad>> SchoolClassDoubleClick;
        public event EventHandler<EventArgs<DtoUkp>> UkpDoubleClick;
        public event EventHandler<EventArgs<DtoClassComplect>> ClassComplectDoubleClick;
        public event EventHandler<EventArgs<DtoProfileGroup>> ProfileGroupDoubleClick;
        public event EventHandler<EventArgs<DtoSchoolClassPad>> SchoolClassRemoveClick;
        public event EventHandler<EventArgs<DtoUkp>> UkpRemoveClick;
        public event EventHandler<EventArgs<DtoClassComplect>> ClassComplectRemoveClick;
        public event EventHandler<EventArgs<DtoProfileGroup>> ProfileGroupRemoveClick;
        public event EventHandler SchoolClassAddClick;
        public event EventHandler UkpAddClick;
        public event EventHandler ClassComplectAddClick;
        public event EventHandler ProfileGroupAddClick;
        public event Action<DtoSchoolClassPad, DtoClassComplect> TryAddClassToComplect;
        public event Action<DtoSchoolClassPad, DtoUkp> TryAddClassToUkp;
        public event EventHandler<EventArgs<ClassType>> ExternDoubleClick;

        public void SetLists(IList<DtoSchoolClassPad> SchoolClassList, IList<DtoClassComplect> ClassComplectList,
            IList<DtoUkp> ukpList, IDictionary<ClassType, long> externs, IList<DtoProfileGroup> profileGroups)
        {
            tree.BeginUpdate();
            // Only the children of the roots are cleared; the five roots stay, so a selected root
            // survives a refill.
            foreach (TreeNode node in tree.Nodes)
                node.Nodes.Clear();
            foreach (var schoolClass in SchoolClassList)
                classesNode.Nodes.Add(new SchoolClassTreeNode(schoolClass));
            foreach (var complect in ClassComplectList)
            {
                // A complect is shown as a UKP-like node that holds its classes.
                var node = new UkpTreeNode(new DtoUkp(complect.Id, complect.Name) { IsUkp = false, Classes = complect.DtoSchoolClasses }, System.Drawing.Color.Black) { Tag = complect };
                complectsNode.Nodes.Add(node);
            }
            foreach (var ukp in ukpList)
                ukpsNode.Nodes.Add(new UkpTreeNode(ukp, System.Drawing.Color.Black));
            foreach (var profileGroup in profileGroups)
                profileGroupsNode.Nodes.Add(new ProfileGroupTreeNode(profileGroup));
            // One node per class type, built from the type and its long value from the dictionary.
            foreach (var pair in externs)
                externsNode.Nodes.Add(new ExternsTreeNode(pair.Key, pair.Value));
            // ExpandAll runs inside BeginUpdate/EndUpdate so the tree redraws once after the whole
            // refill.
            tree.ExpandAll();
            tree.EndUpdate();
            // Clearing the children may change the selection, so the buttons are recomputed.
            enableButtons();
        }

        public void ShowError(string errorText, MessageBoxIcon icon)
        {
            MessageBox.Show(errorText, "КИАСУО", MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Write-only flags: each stores the permission for its branch and refreshes the buttons at
        /// once.
        /// </summary>
        public bool AllowAddSchoolClass { set { allowAdd[classesNode] = value; enableButtons(); } }
        public bool AllowAddUkp { set { allowAdd[ukpsNode] = value; enableButtons(); } }
        public bool AllowAddClassComplect { set { allowAdd[complectsNode] = value; enableButtons(); } }
        public bool AllowAddProfileGroup { set { allowAdd[profileGroupsNode] = value; enableButtons(); } }
        public bool AllowRemoveSchoolClass { set { allowRemove[classesNode] = value; enableButtons(); } }
        public bool AllowRemoveUkp { set { allowRemove[ukpsNode] = value; enableButtons(); } }
        public bool AllowRemoveClassComplect { set { allowRemove[complectsNode] = value; enableButtons(); } }
        public bool AllowRemoveProfileGroup { set { allowRemove[profileGroupsNode] = value; enableButtons(); } }

        public DialogResult AskUser(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Climbs parents to the root; for example a class node gives classesNode, classesNode
        /// gives itself, and a null selection stays null.
        /// </summary>
        private TreeNode branchOf(TreeNode node)
        {
            while (node != null && node.Parent != null)
                node = node.Parent;
            return node;
        }

        private void enableButtons()
        {
            var selected = tree.SelectedNode;
            var branch = branchOf(selected);
            bool add, remove;
            // Add works anywhere in a permitted branch, including on the root itself.
            addButton.Enabled = branch != null && allowAdd.TryGetValue(branch, out add) && add;
            // Remove needs a child node (a root has no Parent), never acts in the externs branch,
            // and needs the branch's remove permission.
            removeButton.Enabled = selected != null && selected.Parent != null && branch != externsNode
                                   && allowRemove.TryGetValue(branch, out remove) && remove;
        }

        private void addClick(object sender, EventArgs e)
        {
            var branch = branchOf(tree.SelectedNode);
            // The externs branch, or no selection, yields null, so nothing is raised.
            EventHandler handler = branch == classesNode ? SchoolClassAddClick
                : branch == complectsNode ? ClassComplectAddClick
                : branch == ukpsNode ? UkpAddClick
                : branch == profileGroupsNode ? ProfileGroupAddClick : null;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void removeClick(object sender, EventArgs e)
        {
            var node = tree.SelectedNode;
            // Complect nodes are also UkpTreeNode; they are recognised by their Tag, and the UKP
            // case also requires ukpsNode as parent, so a complect is never reported as a UKP. A
            // case whose event has no subscriber falls through to the next test.
            if (node is SchoolClassTreeNode && SchoolClassRemoveClick != null)
                SchoolClassRemoveClick(this, new EventArgs<DtoSchoolClassPad>(((SchoolClassTreeNode) node).SchoolClass));
            else if (node != null && node.Tag is DtoClassComplect && ClassComplectRemoveClick != null)
                ClassComplectRemoveClick(this, new EventArgs<DtoClassComplect>((DtoClassComplect) node.Tag));
            else if (node is UkpTreeNode && node.Parent == ukpsNode && UkpRemoveClick != null)
                UkpRemoveClick(this, new EventArgs<DtoUkp>(((UkpTreeNode) node).Ukp));
            else if (node is ProfileGroupTreeNode && ProfileGroupRemoveClick != null)
                ProfileGroupRemoveClick(this, new EventArgs<DtoProfileGroup>(((ProfileGroupTreeNode) node).ProfileGroup));
        }

        private void nodeDoubleClick(TreeNode node)
        {
            // Same dispatch as remove plus the externs case; a double-click on a root node matches
            // none of the tests and raises nothing.
            if (node is SchoolClassTreeNode && SchoolClassDoubleClick != null)
                SchoolClassDoubleClick(this, new EventArgs<DtoSchoolClassPad>(((SchoolClassTreeNode) node).SchoolClass));
            else if (node.Tag is DtoClassComplect && ClassComplectDoubleClick != null)
                ClassComplectDoubleClick(this, new EventArgs<DtoClassComplect>((DtoClassComplect) node.Tag));
            else if (node is UkpTreeNode && node.Parent == ukpsNode && UkpDoubleClick != null)
                UkpDoubleClick(this, new EventArgs<DtoUkp>(((UkpTreeNode) node).Ukp));
            else if (node is ProfileGroupTreeNode && ProfileGroupDoubleClick != null)
                ProfileGroupDoubleClick(this, new EventArgs<DtoProfileGroup>(((ProfileGroupTreeNode) node).ProfileGroup));
            else if (node is ExternsTreeNode && ExternDoubleClick != null)
                ExternDoubleClick(this, new EventArgs<ClassType>(((ExternsTreeNode) node).ClassType));
        }

        private void treeItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only nodes implementing ISchoolClassListViewNode with a non-null DataObject start a
            // drag, and it is offered as Move only.
            var node = e.Item as ISchoolClassListViewNode;
            if (node != null && node.DataObject != null)
                tree.DoDragDrop(node.DataObject, DragDropEffects.Move);
        }

        private ISchoolClassListViewNode nodeAt(DragEventArgs e)
        {
            // DragEventArgs carries screen coordinates, so they are converted to the tree's client
            // space before hit-testing.
            return tree.GetNodeAt(tree.PointToClient(new System.Drawing.Point(e.X, e.Y))) as ISchoolClassListViewNode;
        }

        private void treeDragOver(object sender, DragEventArgs e)
        {
            var node = nodeAt(e);
            // With no node under the cursor, or a root, nothing is allowed; otherwise the target
            // node decides from the dragged data.
            e.Effect = node == null ? DragDropEffects.None : node.GetDragDropEffect(e.Data);
        }

        private void treeDragDrop(object sender, DragEventArgs e)
        {
            var node = nodeAt(e) as UkpTreeNode;
            var schoolClass = e.Data.GetData(typeof(DtoSchoolClassPad)) as DtoSchoolClassPad;
            // The target's effect is checked again on drop, and the data must hold a
            // DtoSchoolClassPad; any other drop is ignored.
            if (node == null || schoolClass == null || node.GetDragDropEffect(e.Data) == DragDropEffects.None)
                return;
            // The Tag set in SetLists tells a complect target from a UKP target.
            if (node.Tag is DtoClassComplect)
            {
                if (TryAddClassToComplect != null) TryAddClassToComplect(schoolClass, (DtoClassComplect) node.Tag);
            }
            else if (TryAddClassToUkp != null)
            {
                TryAddClassToUkp(schoolClass, node.Ukp);
            }
        }
    }
}
