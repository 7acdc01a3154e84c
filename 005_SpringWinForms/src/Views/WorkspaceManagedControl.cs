/*
 * UserControl base for views shown in a workspace: OnShown stores the hosting workspace for
 * subclasses, and the activation and closing callbacks are empty overridable hooks.
 */
namespace Spring.WinForms.Views
{
    using System.Windows.Forms;
    using Workspaces;

    public class WorkspaceManagedControl : UserControl, IWorkspaceManagedView
    {
        protected IWorkspace workspace;

        #region Implementation of IWorkspaceManagedView

        public virtual void OnShown(IWorkspace sender)
        {
            workspace = sender;
        }

        public virtual void OnActivated()
        {

        }


        public virtual void OnClosing(ViewCancelableOperationEventArgs e)
        {

        }

        #endregion
    }
}
