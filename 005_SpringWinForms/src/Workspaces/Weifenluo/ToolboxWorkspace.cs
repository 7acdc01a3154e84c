using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Spring.WinForms.Workspaces.Weifenluo
{
    /// <summary>
    /// Pads: tool windows docked at the edges of the main form, the ones its layout saves.
    /// </summary>
    public class ToolboxWorkspace : DockWorkspace
    {
        protected override DockState DockState
        {
            get { return DockState.DockLeft; }
        }

        protected override DockAreas DockAreas
        {
            get { return DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Float; }
        }

        public override Control ActiveView
        {
            get { return ViewOf(DockPanel.ActiveContent); }
        }

        /// <summary>
        /// Takes in a pad that the saved layout brings back; the layout then docks it.
        /// </summary>
        public IDockContent Restore(ViewInfo info)
        {
            var content = (ViewContent)Add(info.View, info.Title, info.Icon);
            if (info.View is IWorkspaceManagedView) ((IWorkspaceManagedView)info.View).OnShown(this);
            return content;
        }
    }
}
