using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Spring.WinForms.Workspaces.Weifenluo
{
    /// <summary>
    /// Documents: tabbed in the middle of the main form.
    /// </summary>
    public class DocumentWorkspace : DockWorkspace
    {
        protected override DockState DockState
        {
            get { return DockState.Document; }
        }

        protected override DockAreas DockAreas
        {
            get { return DockAreas.Document; }
        }

        public override Control ActiveView
        {
            get
            {
                // The tab shown in the active document pane; the panel's ActiveDocument lags
                // behind it under Mono.
                DockPane pane = DockPanel.ActiveDocumentPane;
                return ViewOf(pane != null ? pane.ActiveContent : DockPanel.ActiveDocument);
            }
        }
    }
}
