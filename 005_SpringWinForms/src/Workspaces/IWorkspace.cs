using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Spring.WinForms.Workspaces
{
    /// <summary>
    /// A place where views are shown: the document area, the tool windows or dialogs.
    /// </summary>
    public interface IWorkspace
    {
        /// <summary>Views shown here and not yet closed.</summary>
        ICollection<Control> Views { get; }

        Control ActiveView { get; }

        void Show(Control view, string title, Bitmap icon);

        /// <summary>Returns false when a ViewClosing handler or the view cancels the close.</summary>
        bool Close(Control view);

        void Activate(Control view);
        void SetTitle(Control view, string title);
        void SetIcon(Control view, Bitmap icon);

        event EventHandler<ViewOperationEventArgs> ActiveViewChanged;
        event EventHandler<ViewCancelableOperationEventArgs> ViewClosing;
        event EventHandler<ViewOperationEventArgs> ViewClosed;
    }

    /// <summary>
    /// A view that wants to know when its workspace shows, activates or closes it.
    /// </summary>
    public interface IWorkspaceManagedView
    {
        void OnShown(IWorkspace sender);
        void OnActivated();
        void OnClosing(ViewCancelableOperationEventArgs e);
    }

    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(Control view)
        {
            View = view;
        }

        public Control View { get; private set; }
    }

    public class ViewCancelableOperationEventArgs : CancelEventArgs
    {
        public ViewCancelableOperationEventArgs(Control view)
        {
            View = view;
        }

        public Control View { get; private set; }
    }
}
