using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Spring.WinForms.Workspaces
{
    /// <summary>
    /// Shared part of the workspaces: each view is shown inside a form of its own (a dialog or a
    /// docked window); closing asks the view and the ViewClosing handlers first.
    /// </summary>
    public abstract class WorkspaceBase : IWorkspace
    {
        protected readonly Dictionary<Control, Form> forms = new Dictionary<Control, Form>();
        private readonly List<Control> order = new List<Control>();
        private readonly HashSet<Control> confirmed = new HashSet<Control>();

        public ICollection<Control> Views
        {
            // A copy, so that callers may close views while they walk the list.
            get { return new List<Control>(order); }
        }

        public abstract Control ActiveView { get; }

        protected abstract Form CreateForm(Control view);

        protected abstract void ShowForm(Form form);

        public void Show(Control view, string title, Bitmap icon)
        {
            Form form = Add(view, title, icon);
            if (view is IWorkspaceManagedView) ((IWorkspaceManagedView)view).OnShown(this);
            ShowForm(form);
        }

        protected Form Add(Control view, string title, Bitmap icon)
        {
            Form form = CreateForm(view);
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Text = title;
            SetIcon(form, icon);
            form.FormClosing += delegate(object sender, FormClosingEventArgs e)
                                    {
                                        if (!confirmed.Contains(view)) e.Cancel = !CanClose(view);
                                    };
            form.FormClosed += delegate { Closed(view); };
            forms[view] = form;
            order.Add(view);
            return form;
        }

        public bool Close(Control view)
        {
            if (view == null || !forms.ContainsKey(view)) return false;
            if (!CanClose(view)) return false;

            Form form = forms[view];
            confirmed.Add(view);
            form.Close();
            // A form that never had a window raises no FormClosed; a dialog is cleaned up where
            // it was shown.
            if (forms.ContainsKey(view) && !form.Modal)
            {
                form.Dispose();
                Closed(view);
            }
            return true;
        }

        private bool CanClose(Control view)
        {
            var e = new ViewCancelableOperationEventArgs(view);
            if (view is IWorkspaceManagedView) ((IWorkspaceManagedView)view).OnClosing(e);
            if (ViewClosing != null) ViewClosing(this, e);
            return !e.Cancel;
        }

        protected virtual void Closed(Control view)
        {
            confirmed.Remove(view);
            if (!forms.Remove(view)) return;
            order.Remove(view);
            if (ViewClosed != null) ViewClosed(this, new ViewOperationEventArgs(view));
        }

        public abstract void Activate(Control view);

        public void SetTitle(Control view, string title)
        {
            forms[view].Text = title;
        }

        public void SetIcon(Control view, Bitmap icon)
        {
            SetIcon(forms[view], icon);
        }

        private static void SetIcon(Form form, Bitmap icon)
        {
            form.ShowIcon = icon != null;
            if (icon != null) form.Icon = ToIcon(icon);
        }

        /// <summary>
        /// An icon of the bitmap's 32-bit pixels, written as an icon file: Mono cannot draw the
        /// icon that Icon.FromHandle(bitmap.GetHicon()) gives.
        /// </summary>
        private static Icon ToIcon(Bitmap bitmap)
        {
            int w = bitmap.Width, h = bitmap.Height, mask = (w + 31) / 32 * 4 * h;
            var stream = new MemoryStream();
            var o = new BinaryWriter(stream);
            // Icon directory with one entry, then its BITMAPINFOHEADER (height counts the mask too).
            o.Write((short)0); o.Write((short)1); o.Write((short)1);
            o.Write((byte)w); o.Write((byte)h); o.Write((byte)0); o.Write((byte)0);
            o.Write((short)1); o.Write((short)32); o.Write(40 + w * h * 4 + mask); o.Write(22);
            o.Write(40); o.Write(w); o.Write(h * 2); o.Write((short)1); o.Write((short)32);
            o.Write(0); o.Write(w * h * 4 + mask); o.Write(0); o.Write(0); o.Write(0); o.Write(0);
            // Rows bottom up, each pixel as BGRA; the AND mask stays clear, the alpha decides.
            for (int y = h - 1; y >= 0; y--)
                for (int x = 0; x < w; x++)
                    o.Write(bitmap.GetPixel(x, y).ToArgb());
            o.Write(new byte[mask]);
            stream.Position = 0;
            return new Icon(stream);
        }

        protected void OnActiveViewChanged(Control view)
        {
            if (view is IWorkspaceManagedView) ((IWorkspaceManagedView)view).OnActivated();
            if (ActiveViewChanged != null) ActiveViewChanged(this, new ViewOperationEventArgs(view));
        }

        public event EventHandler<ViewOperationEventArgs> ActiveViewChanged;
        public event EventHandler<ViewCancelableOperationEventArgs> ViewClosing;
        public event EventHandler<ViewOperationEventArgs> ViewClosed;
    }
}
