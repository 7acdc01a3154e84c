using System.Windows.Forms;
using Spring.WinForms.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Spring.WinForms.Workspaces.Weifenluo
{
    /// <summary>
    /// A workspace on the main form's DockPanel: each view is a docked window of it.
    /// </summary>
    public abstract class DockWorkspace : WorkspaceBase
    {
        private DockPanel dockPanel;
        private Control lastActive;

        protected abstract DockState DockState { get; }

        protected abstract DockAreas DockAreas { get; }

        /// <summary>
        /// The workspaces are created before the main form, so the panel is taken from the
        /// application's form when it is first needed.
        /// </summary>
        protected DockPanel DockPanel
        {
            get
            {
                if (dockPanel == null)
                {
                    dockPanel = ((MainForm)App.Instance.Form).DockPanel;
                    dockPanel.ActiveContentChanged += delegate { ActiveChanged(); };
                    dockPanel.ActiveDocumentChanged += delegate { ActiveChanged(); };
                }
                return dockPanel;
            }
        }

        private void ActiveChanged()
        {
            Control active = ActiveView;
            if (active == null || active == lastActive) return;
            lastActive = active;
            OnActiveViewChanged(active);
        }

        protected Control ViewOf(IDockContent content)
        {
            var viewContent = content as ViewContent;
            return viewContent != null && forms.ContainsKey(viewContent.View) ? viewContent.View : null;
        }

        protected override Form CreateForm(Control view)
        {
            var content = new ViewContent(view) { DockAreas = DockAreas };
            // Under Mono the panel's active document follows focus only, not a click on a tab;
            // the tab shown changes the visibility of the contents.
            content.VisibleChanged += delegate { ActiveChanged(); };
            return content;
        }

        protected override void ShowForm(Form form)
        {
            ((DockContent)form).Show(DockPanel, DockState);
        }

        protected override void Closed(Control view)
        {
            base.Closed(view);
            if (view != lastActive) return;
            lastActive = null;
            // The last view closed leaves none active (a command that needs one is disabled).
            if (ActiveView == null) OnActiveViewChanged(null);
        }

        public override void Activate(Control view)
        {
            ((DockContent)forms[view]).Activate();
        }
    }

    /// <summary>
    /// Holds one view; the layout saves it under the view's type name.
    /// </summary>
    public class ViewContent : DockContent
    {
        public ViewContent(Control view)
        {
            View = view;
        }

        public Control View { get; private set; }

        protected override string GetPersistString()
        {
            return View.GetType().FullName;
        }
    }
}
