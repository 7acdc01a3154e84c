using System.Windows.Forms;

namespace Spring.WinForms.Workspaces
{
    /// <summary>
    /// Shows each view in a modal dialog; Show returns once the dialog is closed.
    /// </summary>
    public class ModalWorkspace : WorkspaceBase
    {
        public override Control ActiveView
        {
            get
            {
                var views = (System.Collections.Generic.List<Control>)Views;
                return views.Count > 0 ? views[views.Count - 1] : null;
            }
        }

        protected override Form CreateForm(Control view)
        {
            return new Form
                       {
                           ClientSize = view.Size,
                           StartPosition = FormStartPosition.CenterParent,
                           MinimizeBox = false,
                           ShowInTaskbar = false
                       };
        }

        protected override void ShowForm(Form form)
        {
            Control view = form.Controls[0];
            OnActiveViewChanged(view);
            form.ShowDialog();
            // The view belongs to its caller; only the dialog around it is disposed.
            form.Controls.Remove(view);
            form.Dispose();
            Closed(view);
        }

        public override void Activate(Control view)
        {
            forms[view].Activate();
        }
    }
}
